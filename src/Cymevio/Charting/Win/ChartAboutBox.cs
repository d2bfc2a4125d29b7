using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Cymevio.Common.Reflection;

namespace Cymevio.Charting.Win
{
    /// <summary>
    /// The program's name, version and copyright, as the chart windows show them.
    /// </summary>
    public class ChartAboutBox : Form
    {
        public ChartAboutBox()
        {
            // GetExecutingAssembly gives the assembly that holds this class, not the program's
            // entry assembly where the two differ.
            AssemblyInfo info = new AssemblyInfo(Assembly.GetExecutingAssembly());
            Text = "About " + info.AssemblyProduct;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(320, 130);
            Label lbInfo = new Label();
            lbInfo.Text = info.AssemblyProduct + "\n" + "Version " + info.AssemblyVersion + "\n\n" + info.AssemblyCopyright;
            lbInfo.SetBounds(12, 12, 296, 72);
            Button btnOk = new Button();
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnOk.SetBounds(233, 94, 75, 26);
            Controls.AddRange(new Control[] { lbInfo, btnOk });
            AcceptButton = btnOk;
            // One OK button serves as both accept and cancel, so Enter and Escape both close the
            // dialog with DialogResult.OK.
            CancelButton = btnOk;
        }
    }
}

/*
 * A fixed dialog centred on its parent, with a zoomed 64-pixel logo on the left and an OK button.
 * Subclasses fill the large text label through the protected lbText.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Cymevio.Framework.Dialogs
{
    /// <summary>
    /// A logo beside some lines of text, and OK.
    /// </summary>
    internal class LogoDialog : Form
    {
        private readonly PictureBox pbLogo = new PictureBox();
        protected readonly Label lbText = new Label();

        public LogoDialog()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(440, 190);
            pbLogo.SetBounds(12, 12, 64, 64);
            pbLogo.SizeMode = PictureBoxSizeMode.Zoom;
            lbText.Name = "lbText";
            lbText.SetBounds(90, 12, 338, 130);
            Button btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
            btnOk.SetBounds(353, 152, 75, 26);
            Controls.AddRange(new Control[] { pbLogo, lbText, btnOk });
            // OK serves as both the Accept and the Cancel button, so Enter and Escape both close
            // the dialog with DialogResult.OK.
            AcceptButton = btnOk;
            CancelButton = btnOk;
        }

        public void SetLogo(Image logo)
        {
            pbLogo.Image = logo;
        }
    }
}

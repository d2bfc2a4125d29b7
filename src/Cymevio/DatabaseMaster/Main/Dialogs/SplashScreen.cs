/*
 * Builds a fixed-size white window centred on the screen. The top shows the logo, the
 * application's product name and its version. Below them are a bold title and a free text that
 * SetInfo replaces while the window is shown.
 */
using System.Drawing;
using System.Windows.Forms;
using Cymevio.Business.Main;

namespace Cymevio.DatabaseMaster.Main.Dialogs
{
    /// <summary>
    /// The window shown while the program starts: logo, product, version and the licence text.
    /// </summary>
    public class SplashScreen : Form
    {
        private readonly Label lbTitle = new Label();
        private readonly Label lbInfo = new Label();

        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            // With no control box there is no close button, so the window stays until the code
            // that showed it closes it.
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(420, 200);

            PictureBox logo = new PictureBox();
            logo.SetBounds(16, 16, 64, 64);
            logo.SizeMode = PictureBoxSizeMode.Zoom;
            logo.Image = Images.BIStudioLogo;

            Label lbProduct = new Label();
            lbProduct.SetBounds(96, 16, 308, 30);
            lbProduct.Font = new Font(Font.FontFamily, 14f, FontStyle.Bold);
            lbProduct.Text = Application.ProductName;

            Label lbVersion = new Label();
            lbVersion.SetBounds(96, 50, 308, 20);
            lbVersion.Text = "Version " + Application.ProductVersion;

            lbTitle.SetBounds(16, 100, 388, 20);
            lbTitle.Font = new Font(Font, FontStyle.Bold);
            lbInfo.SetBounds(16, 122, 388, 66);

            Controls.AddRange(new Control[] { logo, lbProduct, lbVersion, lbTitle, lbInfo });
        }

        public void SetInfo(string title, string info)
        {
            lbTitle.Text = title;
            lbInfo.Text = info;
            // Refresh repaints at once, so the new texts show even when the calling thread is busy
            // and does not process queued paint messages.
            Refresh();
        }
    }
}

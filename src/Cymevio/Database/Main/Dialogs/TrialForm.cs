using System.Drawing;
using Cymevio.Framework.Dialogs;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// Tells how many days of the trial are left.
    /// </summary>
    internal class TrialForm : LogoDialog
    {
        public TrialForm()
        {
            Text = "Trial";
        }

        public void SetInfo(Image logo, string msg, int daysLeft)
        {
            SetLogo(logo);
            lbText.Text = msg + "\n\nDays left: " + daysLeft;
        }
    }
}

using System.Windows.Forms;

namespace Cymevio.Framework.Dialogs
{
    /// <summary>
    /// Tells that the trial has ended.
    /// </summary>
    internal class TrialExpiredForm : LogoDialog
    {
        public TrialExpiredForm(Form owner)
        {
            Text = "Trial Expired";
            Owner = owner;
        }

        public void SetText(string text)
        {
            lbText.Text = text;
        }
    }
}

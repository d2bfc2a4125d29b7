/*
 * A small fixed-size dialog that, once shown, asks UpdateCheckManager whether a version newer than
 * the given one is published and puts the answer in its label. The check runs from OnShown on the
 * form's own thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cymevio.Common.Util;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// Asks the update address, once shown, whether a newer version than this one exists, and
    /// says what it answered.
    /// </summary>
    internal class UpdateCheckForm : Form
    {
        /// <summary>
        /// The running version, which is passed to the manager for comparison.
        /// </summary>
        private readonly Version version;
        private readonly Label lbResult = new Label();

        public UpdateCheckForm(Version version)
        {
            this.version = version;
            Text = "Check for Updates";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(360, 110);
            lbResult.Name = "lbResult";
            lbResult.SetBounds(12, 12, 336, 50);
            lbResult.Text = "Checking for updates...";
            Button btnOk = new Button { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK };
            btnOk.SetBounds(273, 72, 75, 26);
            Controls.AddRange(new Control[] { lbResult, btnOk });
            AcceptButton = btnOk;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Repaints the form right away, so the checking text is visible while the check runs.
            Refresh();
            // Set first, so the label keeps this text if the manager never raises OnUpdate.
            lbResult.Text = "The update address could not be reached.";
            using (UpdateCheckManager manager = new UpdateCheckManager())
            {
                // For example, current 1.2, newest 1.3 and update true give "Version 1.3 is
                // available; this is 1.2."
                manager.OnUpdate += (current, newest, update) => lbResult.Text = update
                    ? string.Format("Version {0} is available; this is {1}.", newest, current)
                    : string.Format("This is the newest version ({0}).", current);
                manager.CheckForUpdate(UpdateCheckManager.UpdateUrl, version);
            }
        }
    }
}

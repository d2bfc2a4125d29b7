/*
 * A small progress window with a message label, a progress bar and a Cancel button. The button
 * stays hidden until a cancel service is set. Pressing Cancel only calls the service's Cancel and
 * does not close the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cymevio.Framework.Services;

namespace Cymevio.Framework.Dialogs
{
    /// <summary>
    /// A small window with a message and a progress bar; with a cancel service it also offers
    /// Cancel.
    /// </summary>
    public class ProgressBarDialog : Form
    {
        private readonly Label lbMessage = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly Button btnCancel = new Button();
        private IProgressService cancelService;

        public ProgressBarDialog(string title, Form owner)
        {
            Text = title;
            Owner = owner;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // CenterParent needs an owner, so a window without one is centred on the screen.
            StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(380, 110);

            lbMessage.SetBounds(12, 12, 356, 34);
            progressBar.SetBounds(12, 50, 356, 20);
            btnCancel.SetBounds(293, 78, 75, 24);
            btnCancel.Text = "Cancel";
            btnCancel.Visible = false;
            btnCancel.Click += delegate
            {
                if (cancelService != null)
                    cancelService.Cancel();
            };
            Controls.AddRange(new Control[] { lbMessage, progressBar, btnCancel });
        }

        /// <summary>
        /// Cancel is offered only when this is set.
        /// </summary>
        public IProgressService CancelService
        {
            get { return cancelService; }
            set
            {
                cancelService = value;
                btnCancel.Visible = value != null;
            }
        }

        public void StepContinue(int percent, string msg)
        {
            // Updates that arrive after the window was closed and disposed are dropped, so no
            // disposed control is touched.
            if (IsDisposed)
                return;
            // Setting a ProgressBar value outside Minimum to Maximum throws, so percent is clamped
            // first. With the default range of 0 to 100, 130 shows as 100 and -5 shows as 0.
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, percent));
            // A null message keeps the previous text, so a caller can move the bar alone.
            if (msg != null)
                lbMessage.Text = msg;
            Refresh();
        }

        public void CloseDialog()
        {
            if (!IsDisposed)
                Close();
        }
    }
}

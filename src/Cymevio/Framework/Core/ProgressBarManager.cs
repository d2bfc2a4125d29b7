/*
 * Keeps at most one ProgressBarDialog open. Start closes any earlier dialog, then shows a new
 * non-modal one at zero percent. StatusInfo forwards updates to it. Stop closes it and clears the
 * reference, so later StatusInfo calls and repeated Stop calls do nothing.
 */
using System.Windows.Forms;
using Cymevio.Framework.Dialogs;
using Cymevio.Framework.Services;

namespace Cymevio.Framework.Core
{
    /// <summary>
    /// Shows the progress of a long task in a ProgressBarDialog. Stop may come more than once and
    /// status after Stop is dropped.
    /// </summary>
    public class ProgressBarManager
    {
        private ProgressBarDialog dialog;

        public void Start(IProgressService cancelService, string title, string msg)
        {
            Start(cancelService, title, msg, null);
        }

        public void Start(IProgressService cancelService, string title, string msg, Form parent)
        {
            // Closing a dialog that is still open keeps a second Start from stacking two progress
            // windows.
            Stop();
            dialog = new ProgressBarDialog(title, parent);
            dialog.CancelService = cancelService;
            if (parent != null)
                dialog.Show(parent);
            else
                dialog.Show();
            dialog.StepContinue(0, msg);
        }

        public void Show(IProgressService cancelService, string title, string msg, Control parent)
        {
            // FindForm gives the form that holds the control. A control on no form gives null, and
            // the dialog is then centred on the screen.
            Start(cancelService, title, msg, parent != null ? parent.FindForm() : null);
        }

        public void StatusInfo(int percent, string msg)
        {
            if (dialog != null)
                dialog.StepContinue(percent, msg);
        }

        public void Stop()
        {
            if (dialog == null)
                return;
            dialog.CloseDialog();
            dialog = null;
        }
    }
}

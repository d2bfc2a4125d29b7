/*
 * Shows a warning box, titled with the product name, with an OK button.
 */
using System;
using System.Windows.Forms;

namespace Cymevio.Framework.Dialogs
{
    /// <summary>
    /// Shows a warning and, when given, its reason.
    /// </summary>
    public static class WarningMessageBox
    {
        public static void Show(IWin32Window owner, string msg, string reason)
        {
            // A null or empty reason shows the message alone; otherwise a blank line separates the
            // message and the reason.
            string text = string.IsNullOrEmpty(reason) ? msg : msg + Environment.NewLine + Environment.NewLine + reason;
            MessageBox.Show(owner, text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}

using System;
using System.Windows.Forms;

namespace Cymevio.Framework.Dialogs
{
    /// <summary>
    /// Shows an error: the message and, when it says more, the exception's own.
    /// </summary>
    public static class ErrorMessageBox
    {
        public static void Show(IWin32Window owner, Exception exp, string msg)
        {
            string text = msg ?? "";
            if (exp != null && exp.Message != text)
                text = text.Length > 0 ? text + Environment.NewLine + Environment.NewLine + exp.Message : exp.Message;
            MessageBox.Show(owner, text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}

/*
 * Lays out an error window with the exception's message on top, a read-only box with the full
 * error text, a checkbox and three buttons. Close program and Continue end a modal ShowDialog with
 * Yes and No. Send report has no DialogResult, so it leaves the window open. Instead it raises
 * OnSendExceptionClick with the window title, the whole details text and the checkbox state, so a
 * report holds exactly what the user sees.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cymevio.DatabaseMaster.Main.Dialogs
{
    /// <summary>
    /// Shows an error that nothing else handled and asks whether to close the program (Yes) or go
    /// on (No). Send report hands the error to whoever listens to OnSendExceptionClick.
    /// </summary>
    public class UnhandledExceptionDialog : Form
    {
        public delegate void SendExceptionClickHandler(object sender, SendExceptionClickEventArgs args);

        public class SendExceptionClickEventArgs : EventArgs
        {
            public SendExceptionClickEventArgs(string exceptionTitle, string exceptionMsg, bool restartApp)
            {
                ExceptionTitle = exceptionTitle;
                ExceptionMsg = exceptionMsg;
                RestartApp = restartApp;
            }

            public string ExceptionTitle { get; private set; }
            public string ExceptionMsg { get; private set; }
            public bool RestartApp { get; private set; }
        }

        private readonly TextBox txtDetails = new TextBox();
        private readonly CheckBox chkClose = new CheckBox();

        public event SendExceptionClickHandler OnSendExceptionClick;

        public UnhandledExceptionDialog(string title, Exception exp, string productInfo, string dbInfo)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.Sizable;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            ClientSize = new Size(520, 340);

            Label lbMessage = new Label();
            lbMessage.SetBounds(12, 12, 496, 40);
            lbMessage.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lbMessage.Text = exp.Message;

            txtDetails.SetBounds(12, 56, 496, 190);
            txtDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            txtDetails.Multiline = true;
            txtDetails.ReadOnly = true;
            txtDetails.ScrollBars = ScrollBars.Both;
            // exp.ToString adds the exception type, inner exceptions and the stack trace to the
            // message. A blank line separates that from the product and database info. If either
            // info string is null, concatenation adds nothing for it.
            txtDetails.Text = exp.ToString() + Environment.NewLine + Environment.NewLine + productInfo + Environment.NewLine + dbInfo;

            chkClose.SetBounds(12, 254, 496, 22);
            chkClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            chkClose.Text = "Close the program after sending the report";

            Button btnSend = new Button();
            btnSend.Name = "btnSend";
            btnSend.Text = "Send report";
            btnSend.SetBounds(12, 300, 110, 28);
            btnSend.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnSend.Click += delegate
            {
                // With no listener attached, the click does nothing. The arguments capture the
                // title, details and checkbox as they are at the moment of the click.
                if (OnSendExceptionClick != null)
                    OnSendExceptionClick(this, new SendExceptionClickEventArgs(Text, txtDetails.Text, chkClose.Checked));
            };

            Button btnClose = new Button();
            btnClose.Text = "Close program";
            btnClose.DialogResult = DialogResult.Yes;
            btnClose.SetBounds(282, 300, 110, 28);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Button btnContinue = new Button();
            btnContinue.Text = "Continue";
            btnContinue.DialogResult = DialogResult.No;
            btnContinue.SetBounds(398, 300, 110, 28);
            btnContinue.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Controls.AddRange(new Control[] { lbMessage, txtDetails, chkClose, btnSend, btnClose, btnContinue });
            // Continue has the focus and is both the Accept and the Cancel button. Enter or Escape
            // therefore answers No and the program goes on, so closing the program needs a
            // deliberate click.
            ActiveControl = btnContinue;
            AcceptButton = btnContinue;
            CancelButton = btnContinue;
        }
    }
}

/*
 * Collects an e-mail address, a subject and a message, and posts them as a form to the
 * crash-report address through HttpPostSubmitter. The message must hold more than whitespace; the
 * other two boxes may be left empty.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cymevio.Common.Web;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// A message to the maker: the sender's address, a subject and the text, posted where the
    /// crash reports go.
    /// </summary>
    internal class SupportDialog : InputDialog
    {
        private readonly TextBox txtEmail;
        private readonly TextBox txtSubject;
        private readonly TextBox txtMessage;

        public SupportDialog()
            : base("Feedback", null, null)
        {
            txtEmail = AddRow("txtEmail", "Your e-mail:", new TextBox(), 22);
            txtSubject = AddRow("txtSubject", "Subject:", new TextBox(), 22);
            txtMessage = AddRow("txtMessage", "Message:", new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, 150);
            AddButtons();
        }

        protected override void Run()
        {
            if (txtMessage.Text.Trim() == "")
                throw new WarningException("Write the message.");
            // The subject is sent with a Feedback prefix, and the sender's address is placed at
            // the head of the message in the exception field.
            HttpPostSubmitter post = new HttpPostSubmitter();
            post.Url = "http://crash-reports.example/dbmaster/submit_exception.jsp";
            post.PostItems.Add("subject", "Feedback: " + txtSubject.Text);
            post.PostItems.Add("exception", "From: " + txtEmail.Text + "\n" + txtMessage.Text);
            post.Type = HttpPostSubmitter.PostTypeEnum.Post;
            post.Post();
        }
    }
}

using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// Takes an activation code and hands it to the licence code to read as a licence; a code it
    /// does not read is refused.
    /// </summary>
    internal class LicenseActivator : InputDialog
    {
        private readonly Label lbMessage;
        private readonly TextBox txtCode;

        public LicenseActivator(string appPath)
            : base("Activation", null, null)
        {
            lbMessage = AddRow("lbMessage", "", new Label(), 40);
            AddRow("txtKey", "", new TextBox { ReadOnly = true, Text = Environment.MachineName }, 22);
            txtCode = AddRow("txtCode", "", new TextBox { Multiline = true }, 60);
            AddButtons();
        }

        public void SetInfo(string message, string keyCaption, string codeCaption)
        {
            lbMessage.Text = message;
            Controls["captiontxtKey"].Text = keyCaption + ":";
            Controls["captiontxtCode"].Text = codeCaption + ":";
        }

        protected override void Run()
        {
            string code = txtCode.Text.Trim();
            byte[] license;
            try
            {
                license = Convert.FromBase64String(code);
            }
            catch (FormatException)
            {
                license = Encoding.UTF8.GetBytes(code);
            }
            bool accepted;
            try
            {
                accepted = code != "" && new Licensing.CipherLicenseProvider.LicenseData2().TryLoadLicense(license);
            }
            catch (Exception)
            {
                // The licence code could not read it at all.
                accepted = false;
            }
            if (!accepted)
                throw new WarningException("The activation code was refused.");
        }
    }
}

using Cymevio.Framework.Dialogs;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// The program's name, version, licence and copyright.
    /// </summary>
    internal class AboutDialog : LogoDialog
    {
        /// <summary>
        /// Each setter redraws the whole text, so the setters may be called in any order.
        /// </summary>
        private string productName = "", version = "", licenseInfo = "", copyright = "";

        public void SetTitle(string title)
        {
            Text = "About " + title;
        }

        public void SetProductName(string name)
        {
            productName = name;
            ShowText();
        }

        public void SetVersion(string version)
        {
            this.version = version;
            ShowText();
        }

        public void SetLicenseInfo(string info)
        {
            licenseInfo = info;
            ShowText();
        }

        public void Copyright(string copyright)
        {
            this.copyright = copyright;
            ShowText();
        }

        private void ShowText()
        {
            lbText.Text = productName + "\nVersion " + version + "\n\n" + licenseInfo + "\n\n" + copyright;
        }
    }
}

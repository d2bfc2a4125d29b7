namespace Cymevio.Analytics.Framework
{
    /// <summary>
    /// The licence state of this run: the licence provider fills it, LicenseManager reads it.
    /// </summary>
    internal static class LicenseService
    {
        private static readonly LicenseRecord currentLicense = new LicenseRecord();

        internal static LicenseRecord CurrentLicense
        {
            get { return currentLicense; }
        }
    }
}

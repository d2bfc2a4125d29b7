/*
 * Reads the current license from LicenseService into static flags and a display string, then
 * pushes that string to the splash screen. For a licensed copy it scans the license's key/value
 * pairs, matching keys case-insensitively against localized names, and assembles the text from
 * them; otherwise it computes the trial days left. ReadLicenseInformation must run after
 * Program.ShowSplashScreen, since it ends by calling Program.SetLicenseInfo.
 */
using System;

using System.Windows.Forms;
using Cymevio.Analytics.Framework;

namespace Cymevio.Database.Main
{
    public static class LicenseManager
    {

        /// <summary>
        /// These flags start false and ReadLicenseInformation only ever sets them true, so a later
        /// call never clears them.
        /// </summary>
        public static bool TrialExpired   = false;
        public static bool IsLicensed     = false;
        public static bool IsEnterpriseLicensed = false;
        /// <summary>
        /// Stays -1 for a licensed copy; only the trial branch assigns it.
        /// </summary>
        public static int  DaysLeft       = -1;
        public static string LicenseInfo  = "";
        public static string BuildInfo    = "";

        public static void ReadLicenseInformation()
        {
            string _licInfo = "";
            if (LicenseService.CurrentLicense.LicenseStatus == LicenseStatus.Licensed)
            {
                IsLicensed = true;
                _licInfo = "";

                string company = "";
                string license_no = "";
                string license_type = "";
                string edition = "";
                string valid_to = "";

                for (int i = 0; i < LicenseService.CurrentLicense.LicenseInformation.Count; i++)
                {
                    // Each pair is read by index and turned into strings before comparison.
                    string key = LicenseService.CurrentLicense.LicenseInformation.GetKey(i).ToString();
                    string val = LicenseService.CurrentLicense.LicenseInformation.GetByIndex(i).ToString();
              
                    if (key.Equals(Localized.Licensee, StringComparison.OrdinalIgnoreCase))
                        valid_to = val;
                    else if (key.Equals(Localized.LicenseKindName, StringComparison.OrdinalIgnoreCase))
                        license_type = val;
                    else if (key.Equals(Localized.LicenseNo, StringComparison.OrdinalIgnoreCase))
                        license_no = val;
                    else if (key.Equals(Localized.LicensedLocation, StringComparison.OrdinalIgnoreCase))
                        company = val;
                    // This is a separate if, so the edition check runs for every key regardless of
                    // the matches above; value matching here is exact and case-sensitive, and an
                    // unrecognized value leaves edition empty.
                    if (key.Equals(Localized.LicenseInfo, StringComparison.OrdinalIgnoreCase))
                    {
                        if (val.Equals(Localized.ProLicense))
                            edition = Localized.ProLicense;
                        else if (val.Equals(Localized.EnterpriseLicense))
                        {
                            edition = Localized.EnterpriseLicense;
                            IsEnterpriseLicensed = true;
                        }
                    }
                }

                // Two layouts are chosen by whether the Licensee entry was found and non-empty.
                if (!string.IsNullOrEmpty(valid_to))
                    _licInfo = Localized.LicenseeCompany + valid_to + Localized.LicenseNoString + company + Localized.LicenseEdition + edition; 
                else
                    _licInfo = Localized.LicensedCompany + license_type + Localized.LicenseNoString + license_no +
                                Localized.LicenseKindString + company + Localized.LicenseEdition  + edition;
            }
            else
            {
                int ExpirationDays = LicenseService.CurrentLicense.ExpirationDays;
                int ExpireDays_Current = LicenseService.CurrentLicense.ExpirationDays_Current;
                // Example: 30 allowed days with 12 used gives 18; with 31 used it gives -1, which
                // is clamped to 0 and marks the trial expired, while exactly 0 still counts as not
                // expired.
                DaysLeft = ExpirationDays - ExpireDays_Current;
                if (DaysLeft < 0)
                {
                    DaysLeft = 0;
                    TrialExpired = true;
                    _licInfo = Localized.TrialExpired;
                }
                else
                    _licInfo = Localized.DayLeft + DaysLeft;
            }

            // Built from the application's product version; it is not part of LicenseInfo.
            BuildInfo = Localized.BuildNo + Application.ProductVersion;
            LicenseInfo = _licInfo;
            global::App.Program.SetLicenseInfo(LicenseInfo);
        }
    }
}

/*
 * Builds a Nevron license from a key string, registers it with the global license manager, then
 * sets LockLicense on that manager.
 */
using Nevron;
using Nevron.Chart;
using Nevron.Chart.Windows;
using Nevron.GraphicsCore;


namespace Cymevio.Charting.Win
{
    public class LicenseHelper
    {  
        public static void InitLicense()
        {
            string strKey = "YOUR-NEVRON-LICENSE-KEY";
            NLicense license = new NLicense(strKey) ;
            NLicenseManager.Instance.SetLicense(license );
            NLicenseManager.Instance.LockLicense = true;
        }
    }
}

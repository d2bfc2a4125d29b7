using Nevron.Chart;

namespace Cymevio.Charting.Win
{
    /// <summary>
    /// A predefined projection as the view page lists it, under its name.
    /// </summary>
    public class NWizardProjectionInfo
    {
        internal string m_sName;
        internal PredefinedProjection m_nProjection;

        public NWizardProjectionInfo(string sName, PredefinedProjection nProjection)
        {
            m_sName = sName;
            m_nProjection = nProjection;
        }

        public override string ToString()
        {
            return m_sName;
        }
    }
}

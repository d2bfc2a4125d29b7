namespace Cymevio.Charting.Win
{
    /// <summary>
    /// What the axes page shows of one axis: whether it is shown, its title and the title's text
    /// style, its label layout and number format (0 currency, 1 general, 2 percentage, 3
    /// scientific, 4 date), and whether its scale is numeric.
    /// </summary>
    public class AxisWizardOptions
    {
        public bool m_bShowAxis = true;
        public string m_sAxisTitle = "";
        public Nevron.GraphicsCore.NTextStyle m_TitleTextStyle;
        public int m_nLayoutIndex;
        public int m_nFormattingIndex = 1;
        public bool m_bNumericScale = true;
    }
}

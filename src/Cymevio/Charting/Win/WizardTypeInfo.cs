/*
 * Describes a chart type offered by the wizard: a display name, which ToString returns so list
 * controls show it, and whether the type works with the GL (3D) and GDI (2D) render devices. Types
 * supported by only one device get a highlight color and brush.
 */
using System.Drawing;

namespace Cymevio.Charting.Win
{
    public class WizardTypeInfo
    {
        internal string m_sName;
        bool m_bSupportsGL, m_bSupportsGDI;

        internal WizardTypeInfo(string sName, bool bSupportsGL, bool bSupportsGDI)
        {
            m_sName = sName;
            m_bSupportsGL = bSupportsGL;
            m_bSupportsGDI = bSupportsGDI;
        }

        internal bool SupportsRenderDevice(bool enable3D)
        {
            if (enable3D)
                return m_bSupportsGL;
            else
                return m_bSupportsGDI;
        }

        internal bool NeedsSpecialColor()
        {
            // True exactly when one of the two devices is supported; with both or neither, returns
            // false.
            return m_bSupportsGL != m_bSupportsGDI;
        }

        internal Color GetSpecialColor()
        {
            // Only meaningful when NeedsSpecialColor is true: GL-only types get sea green and
            // GDI-only types get royal blue.
            if (m_bSupportsGL)
                return Color.SeaGreen;
            else
                return Color.RoyalBlue;
        }

        internal Brush GetSpecialBrush()
        {
            // Returns a shared Brushes instance, so callers must not dispose it.
            if (m_bSupportsGL)
                return Brushes.SeaGreen;
            else
                return Brushes.RoyalBlue;
        }

        public override string ToString()
        {
            return m_sName;
        }
    }
}

// Stand-in for DevComponents DotNetBar (a commercial library that can't be had here): the
// enumerations the program uses.
namespace DevComponents.DotNetBar
{
    /// <summary>
    /// Only some of the library's styles are declared here; the library's eStyle has more members.
    /// </summary>
    public enum eStyle
    {
        Office2007Blue,
        Office2007Silver,
        Office2007Black,
        Office2007VistaGlass,
        Office2010Silver,
        Office2010Blue,
        Office2010Black,
        Windows7Blue,
        VisualStudio2010Blue,
        Metro
    }

    public enum eDotNetBarStyle
    {
        OfficeXP,
        Office2003,
        VS2005,
        Office2007,
        StyleManagerControlled,
        Metro
    }

    public enum eTabStripStyle
    {
        SimulatedTheme,
        OneNote,
        Office2007Document,
        RoundHeader
    }

    public enum eTabStripAlignment
    {
        Top,
        Bottom,
        Left,
        Right
    }

    public enum eButtonStyle
    {
        Default,
        ImageAndText
    }

    public enum eButtonColor
    {
        Orange,
        OrangeWithBackground
    }

    public enum eItemAlignment
    {
        Near,
        Center,
        Far
    }

    public enum eCornerType
    {
        Inherit,
        Square,
        Rounded
    }

    public enum eColorSchemePart
    {
        None,
        BarBackground,
        BarBackground2,
        BarCaptionInactiveBackground,
        BarCaptionInactiveBackground2,
        BarCaptionInactiveText,
        BarDockedBorder,
        ItemText,
        PanelBackground,
        PanelBackground2,
        PanelBorder,
        PanelText
    }

    public enum eBorderType
    {
        None,
        SingleLine,
        Raised,
        RaisedInner
    }

    public enum eBorderSide
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8
    }

    public enum eBackgroundImagePosition
    {
        Stretch,
        Tile
    }

    public enum eStyleBackgroundImage
    {
        Stretch,
        Tile,
        BottomLeft
    }

    public enum eBarType
    {
        Toolbar,
        StatusBar,
        DockWindow
    }

    public enum eBarImageSize
    {
        Default,
        Medium,
        Large
    }

    public enum eLayoutType
    {
        Toolbar,
        DockContainer
    }

    public enum eGrabHandleStyle
    {
        None,
        Caption
    }

    public enum eDockSide
    {
        None,
        Left,
        Right,
        Top,
        Bottom,
        Document
    }

    public enum eOrientation
    {
        Horizontal,
        Vertical
    }

    /// <summary>
    /// Keyboard shortcuts, with the key values of System.Windows.Forms.Keys.
    /// </summary>
    public enum eShortcut
    {
        /// <summary>
        /// The library's eShortcut has many more keys than the ones declared here.
        /// </summary>
        None = 0,
        F1 = System.Windows.Forms.Keys.F1,
        F2 = System.Windows.Forms.Keys.F2,
        Del = System.Windows.Forms.Keys.Delete,
        Ins = System.Windows.Forms.Keys.Insert,
        CtrlA = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A,
        CtrlC = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C,
        CtrlV = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V,
        CtrlX = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X,
        CtrlY = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y,
        CtrlZ = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    public enum eOffice2007ColorScheme
    {
        Blue,
        Black,
        Silver,
        VistaGlass
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public enum eSlideSide
    {
        Left,
        Right,
        Top,
        Bottom
    }

    public enum eScrollBarVisibility
    {
        Default,
        Never,
        Always
    }
}

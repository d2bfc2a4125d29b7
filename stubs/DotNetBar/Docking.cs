// Stand-in for DevComponents DotNetBar (a commercial library that can't be had here): the dock
// manager and its dock sites. A dock site is a panel at an edge (or the middle) of the form; it
// stacks its toolbars by dock line, or fills itself with its document bar.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public abstract class DocumentBaseContainer
    {
    }

    public class DocumentBarContainer : DocumentBaseContainer
    {
        public DocumentBarContainer(Bar bar, int width, int height)
        {
            Bar = bar;
            Width = width;
            Height = height;
        }

        public Bar Bar { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    public class DocumentDockContainer : DocumentBaseContainer
    {
        public DocumentDockContainer()
        {
            Documents = new List<DocumentBaseContainer>();
        }

        public DocumentDockContainer(DocumentBaseContainer[] documents, eOrientation orientation)
        {
            Documents = new List<DocumentBaseContainer>(documents);
            Orientation = orientation;
        }

        public List<DocumentBaseContainer> Documents { get; private set; }
        public eOrientation Orientation { get; set; }

        internal bool Holds(Bar bar)
        {
            foreach (DocumentBaseContainer document in Documents)
            {
                DocumentBarContainer barContainer = document as DocumentBarContainer;
                DocumentDockContainer dockContainer = document as DocumentDockContainer;
                if ((barContainer != null && barContainer.Bar == bar) || (dockContainer != null && dockContainer.Holds(bar)))
                    return true;
            }
            return false;
        }
    }

    public class DockSite : Panel
    {
        public DocumentDockContainer DocumentDockContainer { get; set; }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is Bar)
                e.Control.Dock = DockStyle.None;
        }

        /// <summary>
        /// Document bars fill the site; toolbars are stacked by dock line, and an edge site takes
        /// their height.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            List<Bar> bars = Controls.OfType<Bar>().Where(bar => bar.Visible).OrderBy(bar => bar.DockLine).ToList();
            if (bars.Count == 0)
                return;
            bool stacked = (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
                && !bars.Any(bar => DocumentDockContainer != null && DocumentDockContainer.Holds(bar));
            if (!stacked)
            {
                foreach (Bar bar in bars)
                    bar.SetBounds(0, 0, ClientSize.Width, ClientSize.Height);
                return;
            }
            int top = 0;
            foreach (Bar bar in bars)
            {
                bar.SetBounds(0, top, ClientSize.Width, bar.PreferredHeight);
                top += bar.PreferredHeight;
            }
            if (Height != top)
                Height = top;
        }
    }

    /// <summary>
    /// Holds the dock sites of a form and docks each at its edge.
    /// </summary>
    public class DotNetBarManager : Component
    {
        public delegate void BarClosingEventHandler(object sender, BarClosingEventArgs e);
        public delegate void DockTabChangeEventHandler(object sender, DockTabChangeEventArgs e);

        private DockSite topDockSite, bottomDockSite, leftDockSite, rightDockSite, fillDockSite;
        private DockSite toolbarTopDockSite, toolbarBottomDockSite, toolbarLeftDockSite, toolbarRightDockSite;

        public DotNetBarManager()
        {
            AutoDispatchShortcuts = new List<eShortcut>();
        }

        public DotNetBarManager(IContainer container) : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// BarClosing is declared but never raised in this stub, unlike the library's manager,
        /// which raises it before a bar closes.
        /// </summary>
        public event BarClosingEventHandler BarClosing;

        /// <summary>
        /// The shortcuts listed here are only stored and nothing dispatches them, whereas the
        /// library's manager sends them on to the matching items.
        /// </summary>
        public List<eShortcut> AutoDispatchShortcuts { get; private set; }
        public bool EnableFullSizeDock { get; set; }
        public string LicenseKey { get; set; }
        public Form ParentForm { get; set; }
        public eDotNetBarStyle Style { get; set; }

        public DockSite TopDockSite
        {
            get { return topDockSite; }
            set { topDockSite = Docked(value, DockStyle.Top); }
        }

        public DockSite BottomDockSite
        {
            get { return bottomDockSite; }
            set { bottomDockSite = Docked(value, DockStyle.Bottom); }
        }

        public DockSite LeftDockSite
        {
            get { return leftDockSite; }
            set { leftDockSite = Docked(value, DockStyle.Left); }
        }

        public DockSite RightDockSite
        {
            get { return rightDockSite; }
            set { rightDockSite = Docked(value, DockStyle.Right); }
        }

        public DockSite FillDockSite
        {
            get { return fillDockSite; }
            set { fillDockSite = Docked(value, DockStyle.Fill); }
        }

        public DockSite ToolbarTopDockSite
        {
            get { return toolbarTopDockSite; }
            set { toolbarTopDockSite = Docked(value, DockStyle.Top); }
        }

        public DockSite ToolbarBottomDockSite
        {
            get { return toolbarBottomDockSite; }
            set { toolbarBottomDockSite = Docked(value, DockStyle.Bottom); }
        }

        public DockSite ToolbarLeftDockSite
        {
            get { return toolbarLeftDockSite; }
            set { toolbarLeftDockSite = Docked(value, DockStyle.Left); }
        }

        public DockSite ToolbarRightDockSite
        {
            get { return toolbarRightDockSite; }
            set { toolbarRightDockSite = Docked(value, DockStyle.Right); }
        }

        private static DockSite Docked(DockSite site, DockStyle dock)
        {
            if (site != null && site.Dock == DockStyle.None)
                site.Dock = dock;
            return site;
        }
    }
}

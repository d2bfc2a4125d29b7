// Stand-in for DevComponents DotNetBar (a commercial library that can't be had here): Bar, the
// menu bar, toolbar, status bar or tabbed dock window. Its items show on a Windows Forms
// MenuStrip, ToolStrip or StatusStrip; dock container items show as the pages of a TabControl.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public delegate void DockTabClosingEventHandler(object sender, DockTabClosingEventArgs e);

    public class DockTabClosingEventArgs : EventArgs
    {
        public DockTabClosingEventArgs(DockContainerItem item)
        {
            DockContainerItem = item;
        }

        public DockContainerItem DockContainerItem { get; private set; }
        public bool Cancel { get; set; }

        /// <summary>
        /// Remove the item from the bar; otherwise the closed tab is only hidden.
        /// </summary>
        public bool RemoveDockTab { get; set; }
    }

    public class DockTabChangeEventArgs : EventArgs
    {
        public DockTabChangeEventArgs(BaseItem oldTab, BaseItem newTab)
        {
            OldTab = oldTab;
            NewTab = newTab;
        }

        public BaseItem OldTab { get; private set; }
        public BaseItem NewTab { get; private set; }
    }

    public class BarClosingEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class Bar : Control, ISupportInitialize
    {
        private readonly SubItemsCollection items;
        private readonly ImageList tabImages = new ImageList();
        private ToolStrip strip;
        private TabControl tabs;
        private Button closeButton;
        private DockContainerItem selectedItem;
        private bool initializing;
        private bool menuBar;
        private eBarType barType;
        private eLayoutType layoutType;
        private bool dockTabCloseButtonVisible;

        public Bar()
        {
            items = new SubItemsCollection(this);
            items.Changed += delegate { RecalcLayout(); };
            tabImages.ColorDepth = ColorDepth.Depth32Bit;
            Size = new Size(200, 25);
        }

        public Bar(string text) : this()
        {
            Text = text;
        }

        public event DotNetBarManager.DockTabChangeEventHandler DockTabChange;
        public event DockTabClosingEventHandler DockTabClosing;
        public event EventHandler ItemClick;

        public SubItemsCollection Items
        {
            get { return items; }
        }

        public bool MenuBar
        {
            get { return menuBar; }
            set { menuBar = value; RecalcLayout(); }
        }

        public eBarType BarType
        {
            get { return barType; }
            set { barType = value; RecalcLayout(); }
        }

        public eLayoutType LayoutType
        {
            get { return layoutType; }
            set { layoutType = value; RecalcLayout(); }
        }

        public bool DockTabCloseButtonVisible
        {
            get { return dockTabCloseButtonVisible; }
            set { dockTabCloseButtonVisible = value; RecalcLayout(); }
        }

        /// <summary>
        /// Style, Stretch, AntiAlias and the other plain properties down to TabNavigation are only
        /// stored in this stub, and the bar itself does not read them. CanDockLeft, CanHide,
        /// CanUndock and the like therefore limit nothing, and GrabHandleStyle shows no grip. In
        /// DotNetBar these properties govern the bar's look and where a user may dock, hide or
        /// float it.
        /// </summary>
        public eDotNetBarStyle Style { get; set; }
        public bool Stretch { get; set; }
        public bool AntiAlias { get; set; }
        public bool AlwaysDisplayDockTab { get; set; }
        public bool AutoSyncBarCaption { get; set; }
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }
        public bool CanDockBottom { get; set; }
        public bool CanDockDocument { get; set; }
        public bool CanDockLeft { get; set; }
        public bool CanDockRight { get; set; }
        public bool CanDockTop { get; set; }
        public bool CanHide { get; set; }
        public bool CanUndock { get; set; }
        public bool CloseSingleTab { get; set; }
        public eTabStripAlignment DockTabAlignment { get; set; }
        public eBorderType DockedBorderStyle { get; set; }
        public eGrabHandleStyle GrabHandleStyle { get; set; }
        public eDockSide DockSide { get; set; }
        public int DockLine { get; set; }
        public ImageList Images { get; set; }
        /// <summary>
        /// ImageSize is ignored here: strips always scale item images to 16 by 16, as SyncStrip
        /// sets, whereas in DotNetBar it chooses between default, medium and large images.
        /// </summary>
        public eBarImageSize ImageSize { get; set; }
        public bool RoundCorners { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public bool TabNavigation { get; set; }

        /// <summary>
        /// The height the bar needs when it is stacked with others.
        /// </summary>
        internal int PreferredHeight
        {
            get { return strip != null && !IsDockContainer ? strip.PreferredSize.Height : Height; }
        }

        private bool IsDockContainer
        {
            get
            {
                return layoutType == eLayoutType.DockContainer || barType == eBarType.DockWindow
                    || items.Cast<BaseItem>().Any(item => item is DockContainerItem);
            }
        }

        public DockContainerItem SelectedDockContainerItem
        {
            get { return tabs != null && tabs.SelectedTab != null ? (DockContainerItem)tabs.SelectedTab.Tag : null; }
            set
            {
                RecalcLayout();
                TabPage page = PageOf(value);
                if (page != null)
                    tabs.SelectedTab = page;
            }
        }

        public int SelectedDockTab
        {
            get { return tabs != null ? tabs.SelectedIndex : -1; }
            set
            {
                RecalcLayout();
                if (tabs != null && value >= 0 && value < tabs.TabCount)
                    tabs.SelectedIndex = value;
            }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            RecalcLayout();
        }

        /// <summary>
        /// Closes a tab: DockTabClosing may cancel it; otherwise the item is removed when the
        /// handler asks for it, or else hidden.
        /// </summary>
        public void CloseDockTab(DockContainerItem item)
        {
            DockTabClosingEventArgs args = new DockTabClosingEventArgs(item);
            if (DockTabClosing != null)
                DockTabClosing(this, args);
            if (args.Cancel)
                return;
            if (args.RemoveDockTab)
                items.Remove(item);
            else
                item.Visible = false;
        }

        /// <summary>
        /// Shows the items as they now stand.
        /// </summary>
        public void RecalcLayout()
        {
            if (initializing)
                return;
            if (IsDockContainer)
                SyncTabs();
            else
                SyncStrip();
        }

        internal void OnItemClick(BaseItem item)
        {
            if (ItemClick != null)
                ItemClick(item, EventArgs.Empty);
        }

        internal void ApplyColors(Color back, Color fore)
        {
            if (strip != null)
            {
                strip.RenderMode = ToolStripRenderMode.System;
                strip.BackColor = back;
                strip.ForeColor = fore;
            }
        }

        private void SyncStrip()
        {
            if (tabs != null)
            {
                Controls.Remove(tabs);
                Controls.Remove(closeButton);
                tabs = null;
            }
            Type kind = menuBar ? typeof(MenuStrip) : barType == eBarType.StatusBar ? typeof(StatusStrip) : typeof(ToolStrip);
            if (strip == null || strip.GetType() != kind)
            {
                if (strip != null)
                {
                    strip.Items.Clear();
                    Controls.Remove(strip);
                    strip.Dispose();
                }
                strip = (ToolStrip)Activator.CreateInstance(kind);
                strip.Dock = DockStyle.Fill;
                strip.GripStyle = ToolStripGripStyle.Hidden;
                strip.ImageScalingSize = new Size(16, 16);
                Controls.Add(strip);
                StyleManager.ApplyTo(this);
            }
            items.FillToolItems(strip.Items);
            foreach (BaseItem item in items)
                item.SyncToolItem();
            if (Dock != DockStyle.Fill && Dock != DockStyle.Left && Dock != DockStyle.Right)
                Height = strip.PreferredSize.Height;
        }

        private void SyncTabs()
        {
            if (strip != null)
            {
                strip.Items.Clear();
                Controls.Remove(strip);
                strip = null;
            }
            if (tabs == null)
            {
                tabs = new TabControl();
                tabs.Dock = DockStyle.Fill;
                tabs.ImageList = tabImages;
                tabs.SelectedIndexChanged += delegate { OnTabSelected(); };
                closeButton = new Button();
                closeButton.Text = "\u00d7";
                closeButton.FlatStyle = FlatStyle.Flat;
                closeButton.FlatAppearance.BorderSize = 0;
                closeButton.Size = new Size(20, 20);
                closeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                closeButton.Location = new Point(Width - closeButton.Width - 2, 1);
                closeButton.Click += delegate
                {
                    if (SelectedDockContainerItem != null)
                        CloseDockTab(SelectedDockContainerItem);
                };
                Controls.Add(tabs);
                Controls.Add(closeButton);
                closeButton.BringToFront();
            }
            closeButton.Visible = dockTabCloseButtonVisible;

            List<DockContainerItem> shown = items.OfType<DockContainerItem>().Where(item => item.Visible && !item.IsDisposed).ToList();
            foreach (TabPage page in tabs.TabPages.Cast<TabPage>().ToList())
            {
                if (!shown.Contains((DockContainerItem)page.Tag))
                {
                    page.Controls.Clear();
                    tabs.TabPages.Remove(page);
                    page.Dispose();
                }
            }
            for (int i = 0; i < shown.Count; i++)
            {
                DockContainerItem item = shown[i];
                TabPage page = PageOf(item);
                if (page == null)
                {
                    page = new TabPage();
                    page.Tag = item;
                    if (i < tabs.TabCount)
                        tabs.TabPages.Insert(i, page);
                    else
                        tabs.TabPages.Add(page);
                }
                page.Text = item.Text;
                page.ImageKey = ImageKeyOf(item.Image);
                if (item.Control != null && item.Control.Parent != page)
                {
                    page.Controls.Clear();
                    item.Control.Dock = DockStyle.Fill;
                    page.Controls.Add(item.Control);
                    item.Control.Visible = true;
                }
                else if (item.Control == null)
                {
                    page.Controls.Clear();
                }
            }
            OnTabSelected();
        }

        private string ImageKeyOf(Image image)
        {
            if (image == null)
                return "";
            string key = image.GetHashCode().ToString();
            if (!tabImages.Images.ContainsKey(key))
                tabImages.Images.Add(key, image);
            return key;
        }

        private TabPage PageOf(DockContainerItem item)
        {
            if (tabs == null || item == null)
                return null;
            return tabs.TabPages.Cast<TabPage>().FirstOrDefault(page => page.Tag == item);
        }

        private void OnTabSelected()
        {
            DockContainerItem current = SelectedDockContainerItem;
            if (current == selectedItem)
                return;
            DockContainerItem old = selectedItem;
            selectedItem = current;
            if (current != null && DockTabChange != null)
                DockTabChange(this, new DockTabChangeEventArgs(old, current));
        }
    }
}

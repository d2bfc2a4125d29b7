// Stand-in for DevComponents DotNetBar (a commercial library that can't be had here): the items
// that bars, menus and item panels hold. Each item shows itself as a Windows Forms ToolStripItem
// (in bars and drop-downs) or as a control (in item panels).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public interface ICommandSource
    {
        Command Command { get; set; }
        object CommandParameter { get; set; }
    }

    /// <summary>
    /// An action that several items share; an item that is clicked executes it with itself as
    /// the sender.
    /// </summary>
    public class Command : Component
    {
        public Command()
        {
        }

        public Command(IContainer container)
        {
            container.Add(this);
        }

        public string Name { get; set; }

        public event EventHandler Executed;

        public void Execute(ICommandSource source)
        {
            if (Executed != null)
                Executed(source, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The items of a bar, of an item panel or under another item.
    /// </summary>
    public class SubItemsCollection : CollectionBase
    {
        private readonly object owner;

        internal SubItemsCollection(object owner)
        {
            this.owner = owner;
        }

        internal event EventHandler Changed;

        public BaseItem this[int index]
        {
            get { return (BaseItem)List[index]; }
        }

        /// <summary>
        /// The item of that name, or null.
        /// </summary>
        public BaseItem this[string name]
        {
            get
            {
                foreach (BaseItem item in List)
                    if (item.Name == name)
                        return item;
                return null;
            }
        }

        public int Add(BaseItem item)
        {
            return List.Add(item);
        }

        public void AddRange(BaseItem[] items)
        {
            foreach (BaseItem item in items)
                List.Add(item);
        }

        public void Insert(int index, BaseItem item)
        {
            List.Insert(index, item);
        }

        public void Remove(BaseItem item)
        {
            List.Remove(item);
        }

        public bool Contains(BaseItem item)
        {
            return List.Contains(item);
        }

        public bool Contains(string name)
        {
            return this[name] != null;
        }

        public int IndexOf(BaseItem item)
        {
            return List.IndexOf(item);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            BaseItem item = (BaseItem)value;
            item.Parent = owner as BaseItem;
            item.ContainerBar = owner as Bar;
            OnChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            BaseItem item = (BaseItem)value;
            item.Parent = null;
            item.ContainerBar = null;
            OnChanged();
        }

        protected override void OnClearComplete()
        {
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        /// <summary>
        /// Fills a tool strip item list with these items, a separator before each that begins a
        /// group.
        /// </summary>
        internal void FillToolItems(ToolStripItemCollection target)
        {
            target.Clear();
            foreach (BaseItem item in List)
            {
                if (item.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                target.Add(item.ToolItem);
            }
        }
    }

    /// <summary>
    /// Base of every item: its text, image, state, sub-items and Click.
    /// </summary>
    public class BaseItem : Component, ICommandSource
    {
        private string text = "";
        private string tooltip = "";
        private Image image;
        private bool enabled = true;
        private bool visible = true;
        private eItemAlignment itemAlignment;
        private ToolStripItem toolItem;
        private Command command;

        public BaseItem()
        {
            Name = "";
            SubItems = new SubItemsCollection(this);
            SubItems.Changed += delegate { OnSubItemsChanged(); };
        }

        public event EventHandler Click;

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool BeginGroup { get; set; }
        /// <summary>
        /// Style is only stored in this stub, whereas the library draws the item in that style.
        /// </summary>
        public eDotNetBarStyle Style { get; set; }
        public SubItemsCollection SubItems { get; private set; }
        public BaseItem Parent { get; internal set; }
        public bool IsDisposed { get; private set; }
        public object CommandParameter { get; set; }
        public AccessibleRole AccessibleRole { get; set; }
        private Bar containerBar;

        /// <summary>
        /// The bar that shows this item, directly or under another item.
        /// </summary>
        internal Bar ContainerBar
        {
            get { return containerBar ?? (Parent != null ? Parent.ContainerBar : null); }
            set { containerBar = value; }
        }

        /// <summary>
        /// The tool strip item, or null while none was needed.
        /// </summary>
        protected ToolStripItem CreatedToolItem
        {
            get { return toolItem; }
        }

        public virtual string Text
        {
            get { return text; }
            set { text = value ?? ""; Sync(); }
        }

        public virtual Image Image
        {
            get { return image; }
            set { image = value; Sync(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Sync(); }
        }

        public virtual bool Visible
        {
            get { return visible; }
            set { visible = value; Sync(); }
        }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value ?? ""; Sync(); }
        }

        public eItemAlignment ItemAlignment
        {
            get { return itemAlignment; }
            set { itemAlignment = value; Sync(); }
        }

        public Command Command
        {
            get { return command; }
            set { command = value; }
        }

        /// <summary>
        /// The tool strip item that shows this item in a bar or a drop-down.
        /// </summary>
        internal ToolStripItem ToolItem
        {
            get
            {
                if (toolItem == null)
                {
                    toolItem = CreateToolItem();
                    Sync();
                    OnSubItemsChanged();
                }
                return toolItem;
            }
        }

        /// <summary>
        /// Items here appear as Windows Forms tool strip items, a plain menu item by default,
        /// whereas the library's items paint themselves in the current style.
        /// </summary>
        protected virtual ToolStripItem CreateToolItem()
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem();
            menuItem.Click += delegate { RaiseClick(); };
            return menuItem;
        }

        /// <summary>
        /// The control that shows this item in an item panel.
        /// </summary>
        internal virtual Control CreateControl()
        {
            Button button = new Button();
            button.Text = text;
            button.Image = image;
            button.AutoSize = true;
            button.Click += delegate { RaiseClick(); };
            return button;
        }

        protected virtual void Sync()
        {
            if (toolItem == null)
                return;
            toolItem.Text = text;
            toolItem.Image = image;
            toolItem.Enabled = enabled;
            toolItem.Available = visible;
            toolItem.ToolTipText = tooltip;
            toolItem.Alignment = itemAlignment == eItemAlignment.Far ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
        }

        protected virtual void OnSubItemsChanged()
        {
            ToolStripDropDownItem dropDown = toolItem as ToolStripDropDownItem;
            if (dropDown != null)
                SubItems.FillToolItems(dropDown.DropDownItems);
        }

        internal void SyncToolItem()
        {
            Sync();
        }

        internal void RaiseClick()
        {
            OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            if (Click != null)
                Click(this, e);
            if (command != null)
                command.Execute(this);
            if (ContainerBar != null)
                ContainerBar.OnItemClick(this);
        }

        protected override void Dispose(bool disposing)
        {
            IsDisposed = true;
            base.Dispose(disposing);
        }
    }

    public class ButtonItem : BaseItem
    {
        private bool isChecked;
        private eButtonStyle buttonStyle;

        public ButtonItem()
        {
        }

        public ButtonItem(string name)
        {
            Name = name;
        }

        public ButtonItem(string name, string text)
        {
            Name = name;
            Text = text;
        }

        /// <summary>
        /// AutoExpandOnClick is only stored here; in the library it makes a click anywhere on the
        /// button open its sub-items.
        /// </summary>
        public bool AutoExpandOnClick { get; set; }
        public string OptionGroup { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; Sync(); }
        }

        public eButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set { buttonStyle = value; Sync(); }
        }

        protected override void Sync()
        {
            base.Sync();
            ToolStripMenuItem menuItem = CreatedToolItem as ToolStripMenuItem;
            if (menuItem == null)
                return;
            menuItem.Checked = isChecked;
            // On a toolbar an item with an image shows the image alone unless it asks for both.
            bool onToolbar = Parent == null && ContainerBar != null && !ContainerBar.MenuBar;
            menuItem.DisplayStyle = onToolbar && Image != null && buttonStyle == eButtonStyle.Default
                ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
        }

        /// <summary>
        /// An item of an option group is checked when clicked, and the others of its group are
        /// unchecked.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (!string.IsNullOrEmpty(OptionGroup))
            {
                IList siblings = Parent != null ? (IList)Parent.SubItems : ContainerBar != null ? (IList)ContainerBar.Items : new ArrayList();
                foreach (object sibling in siblings)
                {
                    ButtonItem button = sibling as ButtonItem;
                    if (button != null && button.OptionGroup == OptionGroup)
                        button.Checked = button == this;
                }
            }
            base.OnClick(e);
        }
    }

    public class LabelItem : BaseItem
    {
        public LabelItem()
        {
        }

        public LabelItem(string name, string text)
        {
            Name = name;
            Text = text;
        }

        /// <summary>
        /// Font and ForeColor are read only when the tool item is first made, so a later change
        /// never reaches it, whereas the library's label repaints with new values; the panel label
        /// from CreateControl uses neither.
        /// </summary>
        public Font Font { get; set; }
        public Color ForeColor { get; set; }

        protected override ToolStripItem CreateToolItem()
        {
            ToolStripLabel label = new ToolStripLabel();
            if (Font != null)
                label.Font = Font;
            if (!ForeColor.IsEmpty)
                label.ForeColor = ForeColor;
            return label;
        }

        internal override Control CreateControl()
        {
            Label label = new Label();
            label.Text = Text;
            label.AutoSize = true;
            return label;
        }
    }

    public class ColorPreviewEventArgs : EventArgs
    {
        public ColorPreviewEventArgs(Color color)
        {
            Color = color;
        }

        public Color Color { get; private set; }
    }

    public delegate void ColorPreviewEventHandler(object sender, ColorPreviewEventArgs e);

    /// <summary>
    /// A button that lets the user choose a colour; the chosen colour becomes the command's
    /// parameter.
    /// </summary>
    public class ColorPickerDropDown : ButtonItem
    {
        private bool expanded;

        public event EventHandler ExpandChange;
        public event ColorPreviewEventHandler ColorPreview;
        public event EventHandler SelectedColorChanged;

        public Color SelectedColor { get; set; }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value)
                    return;
                expanded = value;
                if (ExpandChange != null)
                    ExpandChange(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens the standard colour dialog instead of the library's drop-down palette, so
        /// ColorPreview is raised just once, with the chosen colour after the dialog closes, rather
        /// than while the user moves over the colours.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Expanded = true;
            bool chosen;
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = SelectedColor;
                chosen = dialog.ShowDialog() == DialogResult.OK;
                if (chosen)
                {
                    if (ColorPreview != null)
                        ColorPreview(this, new ColorPreviewEventArgs(dialog.Color));
                    SelectedColor = dialog.Color;
                    if (CommandParameter == null || CommandParameter is Color)
                        CommandParameter = SelectedColor;
                    if (SelectedColorChanged != null)
                        SelectedColorChanged(this, EventArgs.Empty);
                }
            }
            Expanded = false;
            if (chosen)
                base.OnClick(e);
        }
    }

    /// <summary>
    /// A drop-down list in a bar.
    /// </summary>
    public class ComboBoxItem : BaseItem
    {
        private readonly ToolStripComboBox combo = new ToolStripComboBox();

        public ComboBoxItem()
        {
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Click += delegate { RaiseClick(); };
            combo.SelectedIndexChanged += delegate
            {
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
            };
        }

        public event EventHandler SelectedIndexChanged;

        public ComboBox.ObjectCollection Items
        {
            get { return combo.Items; }
        }

        public int SelectedIndex
        {
            get { return combo.SelectedIndex; }
            set { combo.SelectedIndex = value; }
        }

        public int ComboWidth
        {
            get { return combo.Width; }
            set { combo.Width = value; }
        }

        public int DropDownHeight
        {
            get { return combo.DropDownHeight; }
            set { combo.DropDownHeight = value; }
        }

        protected override ToolStripItem CreateToolItem()
        {
            return combo;
        }
    }

    /// <summary>
    /// A group of items laid out together in an item panel.
    /// </summary>
    public class ItemContainer : BaseItem
    {
        public ItemContainer()
        {
            BackgroundStyle = new ElementStyle();
            TitleStyle = new ElementStyle();
        }

        public ElementStyle BackgroundStyle { get; private set; }
        public ElementStyle TitleStyle { get; private set; }
        /// <summary>
        /// ItemSpacing, MinimumSize and ResizeItemsToFit are only stored and the style objects are
        /// never painted: the stub's ItemPanel puts the sub-items in a flow layout, whereas the
        /// library's container arranges and sizes them itself.
        /// </summary>
        public int ItemSpacing { get; set; }
        public Size MinimumSize { get; set; }
        public bool MultiLine { get; set; }
        public bool ResizeItemsToFit { get; set; }
        internal ItemPanel OwnerPanel { get; set; }

        public void Refresh()
        {
            if (OwnerPanel != null)
                OwnerPanel.RefreshItems();
        }
    }

    /// <summary>
    /// A tab of a dock window; it shows its Control.
    /// </summary>
    public class DockContainerItem : BaseItem
    {
        private Control control;

        public DockContainerItem()
        {
        }

        public DockContainerItem(string name, string text)
        {
            Name = name;
            Text = text;
        }

        /// <summary>
        /// Icon is only stored here, whereas the library shows it on the item's tab.
        /// </summary>
        public Icon Icon { get; set; }

        public Control Control
        {
            get { return control; }
            set
            {
                control = value;
                if (ContainerBar != null)
                    ContainerBar.RecalcLayout();
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                if (ContainerBar != null)
                    ContainerBar.RecalcLayout();
            }
        }

        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                base.Visible = value;
                if (ContainerBar != null)
                    ContainerBar.RecalcLayout();
            }
        }
    }
}

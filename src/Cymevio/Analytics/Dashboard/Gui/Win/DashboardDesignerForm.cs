/*
 * Lays out a dashboard as labelled boxes on a scrolling sheet. Each box is a Label, mapped in
 * boxes to the BaseDComponent it stands for, and every edit, by mouse or in the properties panel,
 * writes straight into that component. Select copies a component into the combo boxes and number
 * fields with showing set, so their change events do not write back; FromProperties carries edits
 * the other way. New or Open must set the path before Save, which serializes the components
 * through NDashboard and draws a PNG of the boxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Cymevio.Analytics.Dashboard.Core.Data;
using Cymevio.Business.Data.Project;
using Cymevio.Business.Logic.Project;
using Cymevio.Dashboard.Core;
using Cymevio.Framework.Data;

namespace Cymevio.Analytics.Dashboard.Gui.Win
{
    /// <summary>
    /// The dashboard designer: components placed on a sheet, moved by dragging them and sized by
    /// dragging their lower right corner or through their numbers, each showing a project chart,
    /// report or query, or a search, over a project connection. Save writes the dashboard file and
    /// a picture of its layout beside it (the file's name with "_sub"), as the Dashboards panel
    /// archives them.
    /// </summary>
    public class DashboardDesignerForm : Form
    {
        /// <summary>
        /// Size in pixels of the lower right square in which a press starts a resize instead of a
        /// move.
        /// </summary>
        private const int Grip = 10;
        private readonly DashboardManager manager = new DashboardManager();
        private readonly NProjectDefinition project;
        private readonly Panel sheet = new Panel();
        private readonly ComboBox cbItem = new ComboBox();
        private readonly ComboBox cbConnection = new ComboBox();
        private readonly NumericUpDown[] numbers = new NumericUpDown[4];
        private readonly Dictionary<Label, BaseDComponent> boxes = new Dictionary<Label, BaseDComponent>();
        private Label selected;
        private Point dragStart;
        private bool sizing;
        /// <summary>
        /// True while Select fills in the properties, so the change events that filling raises
        /// leave the component alone.
        /// </summary>
        private bool showing;
        private string path;

        public DashboardDesignerForm(BIProjectManager projectManager, NProjectDefinition project)
        {
            this.project = project;
            manager.InitManager(projectManager, project, null);
            Text = "Dashboard Designer";
            ClientSize = new Size(1000, 680);
            StartPosition = FormStartPosition.CenterScreen;

            Bar bar = new Bar();
            bar.Dock = DockStyle.Top;
            bar.Stretch = true;
            foreach (string kind in new[] { "Chart", "Report", "Query", "Search" })
                AddItem(bar, "Add " + kind, () => Add(kind));
            AddItem(bar, "Remove", Remove);
            AddItem(bar, "Save", Save);
            AddItem(bar, "Close", Close);

            Panel properties = new Panel { Dock = DockStyle.Right, Width = 250 };
            int top = 10;
            AddProperty(properties, "Shows:", cbItem, ref top);
            AddProperty(properties, "Connection:", cbConnection, ref top);
            string[] names = { "X", "Y", "Width", "Height" };
            for (int i = 0; i < numbers.Length; i++)
            {
                // X and Y may go down to 0, while width and height stop at 40, the smallest size
                // dragging allows; all four stop at 4000.
                numbers[i] = new NumericUpDown { Maximum = 4000, Minimum = i < 2 ? 0 : 40 };
                AddProperty(properties, names[i] + ":", numbers[i], ref top);
                numbers[i].ValueChanged += delegate { FromProperties(); };
            }
            cbItem.DropDownStyle = ComboBoxStyle.DropDownList;
            cbConnection.DropDownStyle = ComboBoxStyle.DropDownList;
            // The empty first entry matches a component whose ConnectionName is "".
            cbConnection.Items.Add("");
            foreach (ConnectionData connection in project.ConnectionContainer.Connections)
                cbConnection.Items.Add(connection.ConnectionName);
            cbItem.SelectedIndexChanged += delegate { FromProperties(); };
            cbConnection.SelectedIndexChanged += delegate { FromProperties(); };

            sheet.Name = "sheet";
            sheet.Dock = DockStyle.Fill;
            sheet.AutoScroll = true;
            sheet.BackColor = Color.White;
            Controls.Add(sheet);
            Controls.Add(properties);
            Controls.Add(bar);
        }

        private static void AddItem(Bar bar, string text, Action click)
        {
            ButtonItem item = new ButtonItem();
            item.Text = text;
            item.Click += delegate { click(); };
            bar.Items.Add(item);
        }

        private static void AddProperty(Panel properties, string caption, Control input, ref int top)
        {
            properties.Controls.Add(new Label { Text = caption, Location = new Point(8, top + 3), Width = 80 });
            // Input names come from the caption: "Width:" becomes "propWidth".
            input.Name = "prop" + caption.TrimEnd(':');
            input.SetBounds(90, top, 150, 22);
            properties.Controls.Add(input);
            // Rows are 30 pixels apart, so the six rows start at 10, 40, 70, 100, 130 and 160.
            top += 30;
        }

        public void New(string path)
        {
            this.path = path;
        }

        public void Open(string path)
        {
            this.path = path;
            // Each loaded component gets its own box, and the last one added ends up selected.
            foreach (BaseDComponent item in NDashboard.Load(path).Items)
                AddBox(item);
        }

        private void Add(string kind)
        {
            // New boxes are staggered by 30 pixels for each box already there; with two boxes on
            // the sheet, the third lands at (80, 80).
            int offset = 20 + 30 * boxes.Count;
            BaseDComponent item = new BaseDComponent { Kind = kind, Location = new Point(offset, offset), Size = new Size(320, 240) };
            // A search shows no item; other kinds start with the first project file of that kind,
            // or "" when the project has none.
            item.ItemName = kind == "Search" ? "" : manager.GetFiles(kind).FirstOrDefault() ?? "";
            AddBox(item);
        }

        private void AddBox(BaseDComponent item)
        {
            Label box = new Label();
            box.BorderStyle = BorderStyle.FixedSingle;
            box.BackColor = Color.AliceBlue;
            box.TextAlign = ContentAlignment.MiddleCenter;
            box.Bounds = new Rectangle(item.Location, item.Size);
            box.MouseDown += (sender, e) =>
            {
                Select(box);
                dragStart = e.Location;
                // A press within Grip pixels of both the right and the bottom edge starts a
                // resize, for example at (315, 235) in a 320×240 box; a press anywhere else starts
                // a move.
                sizing = e.X > box.Width - Grip && e.Y > box.Height - Grip;
            };
            box.MouseMove += (sender, e) =>
            {
                if (e.Button != MouseButtons.Left)
                    return;
                if (sizing)
                    box.Size = new Size(Math.Max(40, e.X), Math.Max(40, e.Y));
                else
                    box.Location = new Point(Math.Max(0, box.Left + e.X - dragStart.X), Math.Max(0, box.Top + e.Y - dragStart.Y));
                boxes[box].Location = box.Location;
                boxes[box].Size = box.Size;
                // Selecting again refreshes the number fields with the new bounds, and showing
                // stops them from writing back.
                Select(box);
            };
            // The box is registered before ShowText and Select run, because both look it up in
            // boxes.
            boxes.Add(box, item);
            sheet.Controls.Add(box);
            ShowText(box);
            Select(box);
        }

        private void ShowText(Label box)
        {
            BaseDComponent item = boxes[box];
            box.Text = item.Kind + (item.ItemName == "" ? "" : ": " + item.ItemName);
        }

        /// <summary>
        /// Shows a component's settings in the properties; its kind decides what it may show.
        /// </summary>
        private void Select(Label box)
        {
            selected = box;
            BaseDComponent item = boxes[box];
            showing = true;
            cbItem.Items.Clear();
            // A search has no project file to show, so its list stays empty.
            if (item.Kind != "Search")
                cbItem.Items.AddRange(manager.GetFiles(item.Kind).ToArray());
            cbItem.SelectedItem = item.ItemName;
            cbConnection.SelectedItem = item.ConnectionName;
            int[] values = { item.Location.X, item.Location.Y, item.Size.Width, item.Size.Height };
            for (int i = 0; i < numbers.Length; i++)
                numbers[i].Value = Math.Max(numbers[i].Minimum, Math.Min(numbers[i].Maximum, values[i]));
            showing = false;
        }

        private void FromProperties()
        {
            // Nothing is written while Select fills the fields, or while no box is selected, as
            // before the first box and after Remove.
            if (showing || selected == null)
                return;
            BaseDComponent item = boxes[selected];
            // All the properties are written back together, so changing one field also applies the
            // current values of the others; a combo box with no selection gives "".
            item.ItemName = (string)cbItem.SelectedItem ?? "";
            item.ConnectionName = (string)cbConnection.SelectedItem ?? "";
            item.Location = new Point((int)numbers[0].Value, (int)numbers[1].Value);
            item.Size = new Size((int)numbers[2].Value, (int)numbers[3].Value);
            selected.Bounds = new Rectangle(item.Location, item.Size);
            ShowText(selected);
        }

        private void Remove()
        {
            if (selected == null)
                return;
            // Both the component and its box go away, and nothing is selected afterwards, so later
            // property edits are ignored until another box is selected.
            boxes.Remove(selected);
            sheet.Controls.Remove(selected);
            selected.Dispose();
            selected = null;
        }

        /// <summary>
        /// Writes the components in the order they were placed, and the layout's picture.
        /// </summary>
        public void Save()
        {
            NDashboard dashboard = new NDashboard();
            dashboard.Items.AddRange(boxes.Values);
            dashboard.Save(path);
            // The picture covers every box and at least 400×300 from the origin, plus a 20-pixel
            // margin: a single box ending at (700, 260) gives a 720×320 picture.
            Rectangle bounds = boxes.Keys.Aggregate(new Rectangle(0, 0, 400, 300), (all, box) => Rectangle.Union(all, box.Bounds));
            using (Bitmap picture = new Bitmap(bounds.Right + 20, bounds.Bottom + 20))
            using (Graphics g = Graphics.FromImage(picture))
            {
                g.Clear(Color.White);
                foreach (Label box in boxes.Keys)
                {
                    g.FillRectangle(Brushes.AliceBlue, box.Bounds);
                    g.DrawRectangle(Pens.SteelBlue, box.Bounds);
                    g.DrawString(box.Text, Font, Brushes.Black, box.Bounds, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                }
                // "_sub" is appended after the full file name, extension included, so a.ndb gives
                // a.ndb_sub.
                picture.Save(path + "_sub", ImageFormat.Png);
            }
        }
    }
}

// Stand-in for DevComponents DotNetBar (a commercial library that can't be had here): Metro
// tiles, shown in an item panel as plain painted tiles, and the Metro colour parameters.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevComponents.DotNetBar.Metro
{
    public enum eMetroTileColor
    {
        Default,
        Custom
    }

    public class MetroTileFrame
    {
        public MetroTileFrame()
        {
            TileStyle = new ElementStyle();
        }

        public ElementStyle TileStyle { get; private set; }
        public int FrameDisplayDuration { get; set; }
        public eMetroTileColor TileColor { get; set; }
    }

    /// <summary>
    /// A tile: its colour, its text and title, and the image of its first frame.
    /// </summary>
    public class MetroTileItem : BaseItem
    {
        public MetroTileItem()
        {
            TileStyle = new ElementStyle();
            Frames = new List<MetroTileFrame>();
            TileSize = new Size(150, 150);
        }

        public MetroTileItem(string name, string text) : this()
        {
            Name = name;
            Text = text;
        }

        public ElementStyle TileStyle { get; private set; }
        public List<MetroTileFrame> Frames { get; private set; }
        public Size TileSize { get; set; }
        public eMetroTileColor TileColor { get; set; }
        public string TitleText { get; set; }
        public bool AnimationEnabled { get; set; }
        public int AnimationDuration { get; set; }
        public int AutoRotateFramesInterval { get; set; }

        internal override Control CreateControl()
        {
            Tile tile = new Tile(this);
            tile.Click += delegate { RaiseClick(); };
            return tile;
        }

        private class Tile : Control
        {
            private readonly MetroTileItem item;

            public Tile(MetroTileItem item)
            {
                this.item = item;
                Size = item.TileSize;
                Cursor = Cursors.Hand;
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                Color back = item.TileStyle.BackColor.IsEmpty ? SystemColors.Highlight : item.TileStyle.BackColor;
                Color fore = item.TileStyle.TextColor.IsEmpty ? Color.White : item.TileStyle.TextColor;
                using (SolidBrush brush = new SolidBrush(back))
                    e.Graphics.FillRectangle(brush, ClientRectangle);
                // Only the first frame's background image is drawn, and AnimationEnabled,
                // AnimationDuration, AutoRotateFramesInterval and each frame's duration are stored
                // but never read, whereas DotNetBar animates a tile and rotates through its
                // frames.
                if (item.Frames.Count > 0 && item.Frames[0].TileStyle.BackgroundImage != null)
                    e.Graphics.DrawImage(item.Frames[0].TileStyle.BackgroundImage, ClientRectangle);
                using (SolidBrush textBrush = new SolidBrush(fore))
                {
                    // The text may carry markup such as <font size="+3">; it is shown without it.
                    string text = Regex.Replace(item.Text ?? "", "<[^>]*>", "");
                    // DotNetBar renders text markup in a tile, while this stub draws the stripped
                    // text in the control's own Font.
                    e.Graphics.DrawString(text, Font, textBrush, new RectangleF(6, 6, Width - 12, Height - 30));
                    if (!string.IsNullOrEmpty(item.TitleText))
                        e.Graphics.DrawString(item.TitleText, Font, textBrush, 6, Height - 20);
                }
            }
        }
    }
}

namespace DevComponents.DotNetBar.Metro.ColorTables
{
    public class MetroColorGeneratorParameters
    {
        public MetroColorGeneratorParameters(Color canvasColor, Color baseColor)
        {
            CanvasColor = canvasColor;
            BaseColor = baseColor;
        }

        public static MetroColorGeneratorParameters DarkBlue
        {
            get { return new MetroColorGeneratorParameters(Color.White, Color.FromArgb(43, 87, 154)); }
        }

        public Color CanvasColor { get; private set; }
        public Color BaseColor { get; private set; }
    }
}

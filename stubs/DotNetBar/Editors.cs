// Stand-in for DevComponents DotNetBar's editors (a commercial library that can't be had here):
// an integer input with up/down buttons and a combo item.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    public class ComboItem
    {
        public ComboItem()
        {
            Text = "";
        }

        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// The settings of an input's free-text button.
    /// </summary>
    public class InputButtonSettings
    {
        public eShortcut Shortcut { get; set; }
    }

    public class IntegerInput : NumericUpDown, ISupportInitialize
    {
        public IntegerInput()
        {
            BackgroundStyle = new ElementStyle();
            ButtonFreeText = new InputButtonSettings();
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public ElementStyle BackgroundStyle { get; private set; }
        public InputButtonSettings ButtonFreeText { get; private set; }

        public bool ShowUpDown { get; set; }

        public new int Value
        {
            get { return (int)base.Value; }
            set { base.Value = value; }
        }

        /// <summary>
        /// A number set as the text is the value too.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                int number;
                if (int.TryParse(value, out number))
                    Value = number;
            }
        }
    }
}

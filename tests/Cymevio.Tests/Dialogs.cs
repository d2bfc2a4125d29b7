using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Cymevio.Tests
{
    public static class Dialogs
    {
        /// <summary>
        /// When the dialog of that title shows, sets its inputs and clicks OK; a dialog that an
        /// error keeps open is then cancelled.
        /// </summary>
        public static void OnShown(string title, Action<Func<string, Control>> inputs)
        {
            WhenShown(title, form =>
            {
                Control Field(string name) => form.Controls.Find(name, false).Single();
                inputs(Field);
                ((Button)Field("btnOk")).PerformClick();
                if (form.DialogResult == DialogResult.None)
                    form.DialogResult = DialogResult.Cancel;
            });
        }

        /// <summary>
        /// Works on the window of that title once it shows.
        /// </summary>
        public static void WhenShown(string title, Action<Form> work)
        {
            WhenShown(form => form.Text == title, work);
        }

        /// <summary>
        /// Works on the first window that shows and answers to the condition.
        /// </summary>
        public static void WhenShown(Func<Form, bool> which, Action<Form> work)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => which(f) && f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                work(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Clicks the toolbar or menu item of that text in a window's bars and context menus.
        /// </summary>
        public static void ClickItem(Control window, string text)
        {
            IEnumerable<ToolStrip> strips = All(window).OfType<ToolStrip>().Concat(All(window).Select(control => control.ContextMenuStrip).Where(menu => menu != null));
            ToolStripItem found = strips.SelectMany(strip => Items(strip.Items)).FirstOrDefault(item => item.Text == text);
            if (found == null)
                throw new InvalidOperationException("No item " + text);
            found.PerformClick();
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                yield return item;
                ToolStripDropDownItem dropDown = item as ToolStripDropDownItem;
                if (dropDown != null)
                    foreach (ToolStripItem sub in Items(dropDown.DropDownItems))
                        yield return sub;
            }
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in All(control))
                    yield return child;
            }
        }
    }
}

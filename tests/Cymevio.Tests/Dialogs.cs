using System;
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
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title && f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                Control Field(string name) => form.Controls.Find(name, false).Single();
                inputs(Field);
                ((Button)Field("btnOk")).PerformClick();
                if (form.DialogResult == DialogResult.None)
                    form.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
        }
    }
}

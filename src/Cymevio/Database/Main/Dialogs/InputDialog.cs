/*
 * Lays dialogs out from top to bottom with a running offset. Subclass constructors add their rows
 * with AddRow, AddPath or AddTables, then call AddButtons last, because it places the buttons
 * below the rows and sizes the window from that offset. OK calls the subclass's Run and sets
 * DialogResult only if Run returns, so a thrown message is kept on the error row. Subclasses may
 * pass null for provider and ims, so only their own Run code and AddTables rely on them.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// The frame of the input, import and export dialogs: rows of a caption and an input, then OK
    /// and Cancel. OK runs the dialog's work; an error is shown above the buttons and the dialog
    /// stays open.
    /// </summary>
    internal abstract class InputDialog : Form
    {
        protected readonly DatabaseProvider provider;
        protected readonly IMessageService ims;
        /// <summary>
        /// The y of the next row; each row adds its height plus 8, so a first 22-high row at 12
        /// moves it to 42.
        /// </summary>
        private int top = 12;

        protected InputDialog(string title, DatabaseProvider provider, IMessageService ims)
        {
            this.provider = provider;
            this.ims = ims;
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
        }

        protected abstract void Run();

        protected T AddRow<T>(string name, string caption, T input, int height) where T : Control
        {
            Label label = new Label();
            // The caption's name is "caption" plus the input's name, so a subclass can reach it
            // later with Controls["caption" + name].
            label.Name = "caption" + name;
            label.Text = caption;
            label.SetBounds(12, top + 3, 110, 20);
            input.Name = name;
            input.SetBounds(126, top, 312, height);
            Controls.Add(label);
            Controls.Add(input);
            top += height + 8;
            return input;
        }

        /// <summary>
        /// A path box with a button that asks for it: browse gives the path, or "" when cancelled.
        /// </summary>
        protected TextBox AddPath(string name, string caption, Func<string> browse)
        {
            TextBox path = AddRow(name, caption, new TextBox(), 22);
            // Leaves 34 pixels for the 30-wide button and its 4-pixel gap: the box ends at 404,
            // the button runs from 408 to 438, the same right edge as the other inputs.
            path.Width -= 34;
            Button btnBrowse = new Button();
            btnBrowse.Text = "...";
            btnBrowse.SetBounds(path.Right + 4, path.Top, 30, path.Height);
            btnBrowse.Click += delegate
            {
                string chosen = browse();
                // An empty string means the chooser was cancelled, so the typed path is kept.
                if (chosen != "")
                    path.Text = chosen;
            };
            Controls.Add(btnBrowse);
            return path;
        }

        protected string BrowseFolder()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.SelectedPath : "";
        }

        /// <summary>
        /// The folder a box names; one that doesn't exist is refused.
        /// </summary>
        protected static string Folder(TextBox box)
        {
            // Directory.Exists is also false for an empty box, so an empty path is refused too.
            if (!Directory.Exists(box.Text))
                throw new WarningException("Choose an existing folder.");
            return box.Text;
        }

        /// <summary>
        /// The tables of the current database, to be checked.
        /// </summary>
        protected CheckedListBox AddTables()
        {
            CheckedListBox tables = AddRow("clbTables", "Tables:", new CheckedListBox(), 150);
            tables.CheckOnClick = true;
            // The table list is loaded before CurrentDatabase.Tables is read.
            provider.LoadTableList(true);
            foreach (DbBaseData table in provider.Server.CurrentDatabase.Tables)
                tables.Items.Add(table.Name);
            return tables;
        }

        protected void AddButtons()
        {
            // The error row takes the place of one input row, so the buttons come below it.
            Label lbError = AddRow("lbError", "", new Label(), 34);
            lbError.ForeColor = Color.Red;
            Button btnOk = new Button();
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            btnOk.SetBounds(282, top + 4, 75, 26);
            btnOk.Click += delegate
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    Run();
                    // Setting DialogResult closes the modal dialog; when Run throws, it is left
                    // unset and the dialog stays open.
                    DialogResult = DialogResult.OK;
                }
                catch (Exception exp)
                {
                    lbError.Text = exp.Message;
                }
                finally
                {
                    // The cursor is reset whether Run succeeded or threw.
                    Cursor = Cursors.Default;
                }
            };
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            // Cancel closes through its DialogResult without calling Run.
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(363, top + 4, 75, 26);
            Controls.AddRange(new Control[] { btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            // The buttons sit at top+4 and are 26 high, so 42 leaves 12 pixels below them.
            ClientSize = new Size(450, top + 42);
        }
    }
}

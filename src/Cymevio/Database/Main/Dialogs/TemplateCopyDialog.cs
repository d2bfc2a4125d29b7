using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// Asks the new name of an item to rename or copy; the new file stands beside the item's file,
    /// named as the item with the item's extension.
    /// </summary>
    internal class TemplateCopyDialog : InputDialog
    {
        private readonly string fullPath;
        private readonly string name;
        private readonly TextBox txtName;

        public TemplateCopyDialog(string fullPath, string name, Refactoring option)
            : base(option == Refactoring.Rename ? "Rename" : "Copy", null, null)
        {
            this.fullPath = fullPath;
            this.name = name;
            txtName = AddRow("txtName", "New name:", new TextBox(), 22);
            txtName.Text = Path.GetFileNameWithoutExtension(name);
            AddButtons();
        }

        public string NewTemplatePath { get; private set; }

        protected override void Run()
        {
            if (txtName.Text.Trim() == "")
                throw new WarningException("A name is needed.");
            string newName = txtName.Text.Trim() + Path.GetExtension(name);
            if (newName.Equals(name, StringComparison.OrdinalIgnoreCase))
                throw new WarningException("Choose another name.");
            NewTemplatePath = Path.Combine(Path.GetDirectoryName(fullPath), newName);
        }
    }
}

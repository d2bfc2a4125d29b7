using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cymevio.Business.Data.Query;
using Cymevio.Database.Main.Dialogs;

namespace Cymevio.Analytics.Logic.Win.UI
{
    /// <summary>
    /// The name, description and definition of a project query of the type it was given. The
    /// name, which a query needs, gets the type's extension; it is fixed once the query exists,
    /// since the project keeps the query's file under it.
    /// </summary>
    internal class QuerySetupForm : InputDialog
    {
        private readonly NQueryData data;
        private readonly string extension;
        private readonly TextBox txtName;
        private readonly TextBox txtDescription;
        private readonly TextBox txtDefinition;

        public QuerySetupForm(ref NQueryData data, bool edit, string extension)
            : base(edit ? "Edit Query" : "New Query", null, null)
        {
            if (data == null)
                data = new NQueryData();
            this.data = data;
            this.extension = extension;
            txtName = AddRow("txtName", "Name:", new TextBox(), 22);
            txtName.Text = data.Name != null && data.Name.EndsWith(extension, StringComparison.OrdinalIgnoreCase)
                ? data.Name.Substring(0, data.Name.Length - extension.Length) : data.Name;
            txtName.ReadOnly = edit;
            AddRow("txtType", "Type:", new TextBox { ReadOnly = true, Text = data.QueryType.ToString() }, 22);
            txtDescription = AddRow("txtDescription", "Description:", new TextBox { Text = data.Description }, 22);
            txtDefinition = AddRow("txtDefinition", "Definition:", new TextBox(), 160);
            txtDefinition.Multiline = true;
            txtDefinition.AcceptsReturn = true;
            txtDefinition.ScrollBars = ScrollBars.Both;
            txtDefinition.Text = data.Definition;
            AddButtons();
        }

        protected override void Run()
        {
            if (txtName.Text.Trim() == "")
                throw new WarningException("A query needs a name.");
            data.Name = txtName.Text.Trim() + extension;
            data.Description = txtDescription.Text;
            data.Definition = txtDefinition.Text;
        }
    }
}

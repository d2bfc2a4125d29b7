using System.Data;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Common.Gui;
using Cymevio.Database.Logic.Import;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// Bulk import: loads the rows of an XML data file (a DataTable's or DataSet's XML, with or
    /// without its schema) into a new or existing table.
    /// </summary>
    internal class XmlImportDialog : InputDialog
    {
        private readonly TextBox txtFile;
        private readonly TextBox txtTable;

        public XmlImportDialog(DatabaseProvider provider, IMessageService ims)
            : base("XML Import", provider, ims)
        {
            txtFile = AddPath("txtFile", "XML file:", () => GuiUtil.OpenFile(this, "XML files (*.xml)|*.xml", false).FirstOrDefault() ?? "");
            txtTable = AddRow("txtTable", "Table:", new TextBox(), 22);
            AddButtons();
        }

        protected override void Run()
        {
            DataSet data = new DataSet();
            data.ReadXml(txtFile.Text);
            int count = TableWriter.Write(provider, data.Tables[0], txtTable.Text, 0, null);
            ims.ShowInfoDialog(string.Format("{0} rows imported into {1}.", count, txtTable.Text));
        }
    }
}

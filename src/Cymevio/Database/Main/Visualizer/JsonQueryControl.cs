/*
 * Runs MongoDB queries written as JSON on the current Mongo connection and shows the returned
 * documents as a tree. The base class calls Run with the query text. Run either passes on a
 * document that starts with a known command name unchanged, or wraps it as the filter of a find on
 * the collection picked in the toolbar combo. InitItems fills that combo from the current
 * database's collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Shared.Win.DataView;
using Cymevio.Framework.Services;
using DevComponents.DotNetBar;
using MongoDB.Bson;

namespace Cymevio.Database.Main.Visualizer
{
    /// <summary>
    /// The Mongo editor: a JSON filter on the chosen collection, or a whole JSON command; the
    /// documents it gives shown as a tree.
    /// </summary>
    public class JsonQueryControl : QueryEditorControl
    {
        /// <summary>
        /// First-element names that mark the text as a whole command rather than a filter; the
        /// match is case-sensitive, so "Find" is treated as a filter field.
        /// </summary>
        private static readonly string[] CommandNames = { "find", "count", "aggregate", "distinct", "listCollections", "listDatabases" };
        private readonly ToolStripComboBox cbCollection = new ToolStripComboBox();

        /// <summary>
        /// The filter is used by the base class's open and save dialogs.
        /// </summary>
        public JsonQueryControl() : base("Mongo queries (*.mongo)|*.mongo|JSON files (*.json)|*.json")
        {
            cbCollection.Name = "cbCollection";
            cbCollection.DropDownStyle = ComboBoxStyle.DropDownList;
            // The collection combo goes after the base's Run and file buttons.
            toolbar.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), new ToolStripLabel("Collection:"), cbCollection });
        }

        public override void Init(Form parent, DatabaseProvider provider, IEditorService editorService, DockContainerItem item, IFrameworkServiceProvider sp, string filePath, string content)
        {
            base.Init(parent, provider, editorService, item, sp, filePath, content);
            // Uses CurrentProvider rather than the provider argument, so the list follows the
            // service provider's connection when there is one.
            InitItems(CurrentProvider);
        }

        /// <summary>
        /// Lists the collections of the current database.
        /// </summary>
        public override void InitItems(DatabaseProvider provider)
        {
            // Cleared first, so a missing or non-Mongo provider leaves the combo empty and Run
            // then needs a command document.
            cbCollection.Items.Clear();
            if (provider == null || provider.ProviderType != ProviderType.Mongo)
                return;
            provider.LoadTableList(false);
            foreach (DbBaseData collection in provider.Server.CurrentDatabase.Collections)
                cbCollection.Items.Add(collection.Name);
            // The first collection is preselected, so a plain filter can run without a pick.
            if (cbCollection.Items.Count > 0)
                cbCollection.SelectedIndex = 0;
        }

        protected override void Run(string text)
        {
            DatabaseProvider current = CurrentProvider;
            if (current == null || current.ProviderType != ProviderType.Mongo)
                throw new InvalidOperationException("There is no Mongo connection to run the query on.");
            // Invalid JSON throws here; RunQuery turns the exception into a line in Messages.
            BsonDocument query = BsonDocument.Parse(text);
            // An unselected combo gives "", which only a command document can run with.
            string collection = cbCollection.SelectedItem as string ?? "";
            string command;
            // Example: {"count": "people"} starts with "count" and is sent as is. {"age": {"$gt":
            // 30}} with collection people becomes {"find": "people", "filter": {"age": {"$gt":
            // 30}}}. An empty {} becomes a find with an empty filter.
            if (query.ElementCount > 0 && CommandNames.Contains(query.GetElement(0).Name))
                command = query.ToJson();
            else if (collection.Length == 0)
                throw new InvalidOperationException("Choose the collection to filter.");
            else
                command = new BsonDocument { { "find", collection }, { "filter", query } }.ToJson();

            // The result's Data is taken as a list of documents, each a field-to-value dictionary;
            // any other type makes the cast throw, which is reported in Messages.
            List<Dictionary<string, object>> documents = (List<Dictionary<string, object>>)current.LoadData(collection, command).Data;
            TreeAdvancedDataView view = new TreeAdvancedDataView(current, ifsp, false, false);
            view.PopulateData(documents, collection, false, 1, 0);
            // The tab title carries the count, for example "12 documents".
            AddView(documents.Count + " documents", view);
        }
    }
}

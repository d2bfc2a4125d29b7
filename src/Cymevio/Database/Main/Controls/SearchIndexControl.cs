/*
 * Keeps an in-memory Lucene index of the current database's rows, one document per row of each
 * table that has text columns, and searches it with Lucene's query parser. BuildIndex must run
 * before Search. It discards any earlier index, reads every such table in full, and records each
 * table by name so hits can be mapped back to the TableData that AddResult needs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cymevio.Database.Provider.Data.Database;
using Lucene.Net.Analysis.Standard;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Store;
using Lucene.Net.Util;

namespace Cymevio.Database.Main.Controls
{
    /// <summary>
    /// A full-text index (Lucene.Net, in memory) of the text of the current database's tables, a
    /// document a row; searched with Lucene's query syntax.
    /// </summary>
    public class SearchIndexControl : BaseSearchControl
    {
        private readonly StandardAnalyzer analyzer = new StandardAnalyzer(LuceneVersion.LUCENE_48);
        private RAMDirectory index;
        /// <summary>
        /// Keyed by table name, the value stored in each document's table field; a repeated name
        /// keeps the last table.
        /// </summary>
        private readonly Dictionary<string, TableData> tables = new Dictionary<string, TableData>();

        public SearchIndexControl()
        {
            AddButton("Build index", BuildIndex);
        }

        /// <summary>
        /// Indexes the text columns of every table of the current database.
        /// </summary>
        public void BuildIndex()
        {
            if (index != null)
                index.Dispose();
            index = new RAMDirectory();
            tables.Clear();
            int count = 0;
            using (IndexWriter writer = new IndexWriter(index, new IndexWriterConfig(LuceneVersion.LUCENE_48, analyzer)))
            {
                foreach (KeyValuePair<TableData, List<ColumnData>> table in TextColumns())
                {
                    tables[table.Key.Name] = table.Key;
                    DataTable rows = provider.ExecuteSelect(provider.GetSelectCmd(table.Key.Name, table.Key));
                    foreach (DataRow row in rows.Rows)
                    {
                        Document document = new Document();
                        // The table field is stored but not analyzed, row is stored only for
                        // display, and text joins the text columns, analyzed for search but not
                        // stored.
                        document.Add(new StringField("table", table.Key.Name, Field.Store.YES));
                        document.Add(new StoredField("row", string.Join(", ", row.ItemArray.Select(value => value.ToString()))));
                        document.Add(new TextField("text", string.Join(" ", table.Value.Select(column => row[column.Name].ToString())), Field.Store.NO));
                        writer.AddDocument(document);
                        count++;
                    }
                }
                writer.Commit();
            }
            lbStatus.Text = count + " rows indexed.";
        }

        protected override void Search(string text)
        {
            if (index == null)
                throw new InvalidOperationException("Build the index first.");
            // Unqualified terms search the text field; a parse error surfaces through the base
            // Search as a status message.
            Query query = new QueryParser(LuceneVersion.LUCENE_48, "text", analyzer).Parse(text);
            using (DirectoryReader reader = DirectoryReader.Open(index))
            {
                IndexSearcher searcher = new IndexSearcher(reader);
                // At most the 100 best-scoring hits are listed.
                foreach (ScoreDoc hit in searcher.Search(query, 100).ScoreDocs)
                {
                    Document document = searcher.Doc(hit.Doc);
                    AddResult(tables[document.Get("table")], "", document.Get("row"));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The analyzer lives as long as the control and is shared by every build and search,
            // so it is disposed only here.
            if (disposing)
            {
                if (index != null)
                    index.Dispose();
                analyzer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

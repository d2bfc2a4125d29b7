/*
 * Tests the Mongo provider and two Mongo editor controls against the server named by
 * Databases.MongoDb. Each test first calls Connected. Connected resets the customers and orders
 * collections with the MongoDB driver and only then opens a provider on the same URL, so every
 * test reads the same five customers and one order. The controls under test are handed that
 * provider directly. The provider is disposed when each using block ends.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Database.Main.Controls;
using Cymevio.Database.Main.Visualizer;
using Cymevio.Database.Provider;
using MongoDB.Bson;
using MongoDB.Driver;
using Xunit;

namespace Cymevio.Tests
{
    /// <summary>
    /// Against the MongoDB stand-in that .ci/run starts (stubs/MongoServer).
    /// </summary>
    public class MongoTests
    {
        private static DatabaseProvider Connected()
        {
            MongoUrl url = new MongoUrl(Databases.MongoDb);
            IMongoDatabase database = new MongoClient(url).GetDatabase(url.DatabaseName);
            // Dropping the collections before inserting keeps reruns from piling up duplicate
            // documents.
            database.DropCollection("customers");
            database.DropCollection("orders");
            // Each "name/city" string is split on the slash into a name field and a nested address
            // document. For example, "Cem/Bursa" becomes { name: Cem, address: { city: Bursa } }.
            database.GetCollection<BsonDocument>("customers").InsertMany(new[] { "Ada/Ankara", "Bob/Izmir", "Cem/Bursa", "Dora/Izmir", "Eli/Adana" }
                .Select(c => new BsonDocument { { "name", c.Split('/')[0] }, { "address", new BsonDocument("city", c.Split('/')[1]) } }));
            database.GetCollection<BsonDocument>("orders").InsertOne(new BsonDocument { { "customer", "Ada" }, { "amount", 50 } });
            DatabaseProvider provider = ProviderFactory.CreateProvider(ProviderType.Mongo);
            provider.Connect(Databases.MongoDb, true);
            return provider;
        }

        [Fact]
        public void ConnectListDatabasesAndCollectionsAndPageDocuments()
        {
            using (DatabaseProvider provider = Connected())
            {
                provider.LoadDatabaseList(true);
                Assert.Contains("cymevio_test", provider.Server.Databases.Select(d => d.Name));
                provider.LoadTableList(true);
                // The current database must list just the two collections Connected made, in this
                // order.
                Assert.Equal(new[] { "customers", "orders" }, provider.Server.CurrentDatabase.Collections.Select(c => c.Name));

                // Rows come back as dictionaries. With arguments 2 and 2, the page must be the
                // third and fourth inserted customers, Cem and Dora, which checks both the offset
                // and the size.
                List<Dictionary<string, object>> page = (List<Dictionary<string, object>>)provider.LoadData("customers", 2, 2);
                Assert.Equal(new object[] { "Cem", "Dora" }, page.Select(d => d["name"]));
                // A nested document comes back as a dictionary of its own.
                Assert.Equal("Bursa", ((Dictionary<string, object>)page[0]["address"])["city"]);
            }
        }

        [Fact]
        public void AFilterInTheMongoEditorGivesTheMatchingDocumentsAndAMalformedOneTheError()
        {
            using (DatabaseProvider provider = Connected())
            using (JsonQueryControl editor = new JsonQueryControl())
            {
                // The filter matches the Izmir customers, Bob and Dora, then drops Bob, which
                // leaves one document.
                editor.Init(null, provider, null, null, null, "", "{ \"address.city\": \"Izmir\", \"name\": { \"$ne\": \"Bob\" } }");
                editor.RunQuery();
                Assert.Equal("1 documents", editor.Results[0].Text);
                TreeView tree = (TreeView)editor.Results[0].Controls.Find("tree", true).Single();
                // The first node stands for the document, and its children read "field: value".
                Assert.Contains(tree.Nodes[0].Nodes.Cast<TreeNode>(), n => n.Text == "name: Dora");

                TextBox query = (TextBox)editor.Controls.Find("txtQuery", true).Single();
                // Unfinished JSON. Running it titles the first result tab "Messages" instead of a
                // document count.
                query.Text = "{ \"name\": ";
                editor.RunQuery();
                Assert.Equal("Messages", editor.Results[0].Text);
            }
        }

        [Fact]
        public void SearchingFindsTheCollectionAndDocumentThatHoldAValue()
        {
            using (DatabaseProvider provider = Connected())
            using (MainMongoSearchControl search = new MainMongoSearchControl())
            {
                // The MainWindow serves as the service provider the control draws its services
                // from.
                search.InitEditor(provider, null, new MainWindow(provider), null);
                ((TextBox)search.Controls.Find("txtSearch", true).Single()).Text = "DORA";
                // The stored "Dora" must match the uppercase "DORA", so the search is expected to
                // ignore case.
                search.Search();
                // Single fails unless exactly one hit is listed, and only Dora's document holds
                // the value.
                ListViewItem found = ((ListView)search.Controls.Find("lvResults", true).Single()).Items.Cast<ListViewItem>().Single();
                Assert.Equal("customers", found.Text);
                Assert.Equal("name", found.SubItems[1].Text);
                // The third column shows the matched document, which carries Dora's city.
                Assert.Contains("Izmir", found.SubItems[2].Text);
            }
        }
    }
}

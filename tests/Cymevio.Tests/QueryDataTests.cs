/*
 * Checks that a query definition survives Save and Load with the same identity, non-ASCII name and
 * text. A second test checks that GetExtension depends on the query type and throws for any type
 * other than SQL or JSON.
 */
using System;
using System.IO;
using Cymevio.Business.Data.Query;
using Xunit;

namespace Cymevio.Tests
{
    public class QueryDataTests : TempFolder
    {
        [Fact]
        public void AQueryDefinitionIsSavedAndLoaded()
        {
            NQueryData query = new NQueryData();
            // The non-ASCII name checks that characters outside ASCII come back unchanged after
            // the save and load.
            query.Name = "Müşteriler";
            query.Definition = "select * from customers";
            query.QueryType = NQueryType.SQL;
            query.FullPath = FileWith("customers.qrydef", "old");
            query.Save();

            NQueryData loaded = NQueryData.Load(query.FullPath);
            Assert.Equal(query.Identity, loaded.Identity);
            Assert.Equal("Müşteriler", loaded.Name);
            Assert.Equal("select * from customers", loaded.Definition);
            Assert.Equal(".sqlquery", loaded.GetExtension());
        }

        [Fact]
        public void OnlySqlAndJsonQueriesHaveAnExtension()
        {
            NQueryData query = new NQueryData();
            query.QueryType = NQueryType.JSON;
            Assert.Equal(".jsonquery", query.GetExtension());
            query.QueryType = NQueryType.CSScript;
            // A CSScript query has no extension, so GetExtension throws a plain Exception with
            // this exact message.
            Assert.Equal("Query extension fails.", Assert.Throws<Exception>(() => query.GetExtension()).Message);
        }
    }
}

/*
 * Turns a ProviderType into a working provider: the SQL kinds share AdoNetProvider with a dialect
 * object for each family, and Mongo gets MongoProvider. Aliases such as MySQL or Postgre have the
 * same values as MySql and PgSql, so they land in those cases.
 */
using System;
using Cymevio.Database.Provider.ADODotNet;
using Cymevio.Database.Provider.Mongo;

namespace Cymevio.Database.Provider
{
    public static class ProviderFactory
    {
        /// <summary>
        /// A provider for the kinds that can run here; any other kind is refused by name.
        /// </summary>
        public static DatabaseProvider CreateProvider(ProviderType providerType)
        {
            switch (providerType)
            {
                case ProviderType.MySql:
                case ProviderType.MariaDB:
                    return new AdoNetProvider(providerType, new MySqlDialect());
                case ProviderType.PgSql:
                    return new AdoNetProvider(providerType, new PgSqlDialect());
                case ProviderType.SQLite:
                    return new AdoNetProvider(providerType, new SqliteDialect());
                case ProviderType.MsSql:
                case ProviderType.SqlAzure:
                    return new AdoNetProvider(providerType, new MsSqlDialect());
                case ProviderType.Mongo:
                    return new MongoProvider();
                // Any other kind, such as Oracle or SqlCe, throws, for example "Connections to
                // Oracle databases are not supported."
                default:
                    throw new NotSupportedException(string.Format("Connections to {0} databases are not supported.", providerType));
            }
        }
    }
}

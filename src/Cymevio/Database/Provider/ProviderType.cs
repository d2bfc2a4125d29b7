namespace Cymevio.Database.Provider
{
    /// <summary>
    /// Database kinds. The code spells some kinds two ways; each second spelling is the same kind.
    /// </summary>
    public enum ProviderType
    {
        MsSql,
        SqlAzure,
        SqlCe,
        MySql,
        MariaDB,
        PgSql,
        SQLite,
        OleDb,
        Access,
        Sybase,
        Informix,
        NuoDB,
        SqlAnywhere,
        Interbase,
        Oracle,
        Firebird,
        DB2,
        Cache,
        Netezza,
        Teradata,
        Vertica,
        Mongo,
        MySQL = MySql,
        Sqlite = SQLite,
        Postgre = PgSql,
        MongoDB = Mongo
    }
}

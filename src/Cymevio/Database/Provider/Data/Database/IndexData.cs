namespace Cymevio.Database.Provider.Data.Database
{
    public class IndexData : DbBaseData
    {
        public IndexData(string name) : base(name, DbObjectType.Index)
        {
        }

        /// <summary>
        /// True for the index behind the table's primary key, as the dialects set it.
        /// </summary>
        public bool PrimaryKey { get; set; }
    }
}

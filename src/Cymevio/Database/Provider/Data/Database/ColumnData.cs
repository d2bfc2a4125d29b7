namespace Cymevio.Database.Provider.Data.Database
{
    public class ColumnData : DbBaseData
    {
        public ColumnData(string name) : base(name, DbObjectType.Column)
        {
            // Starts empty rather than null, so readers need no null check.
            ColumnTypeName = "";
        }

        public string ColumnTypeName { get; set; }
        public bool NotNull { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsForeignKey { get; set; }
    }
}

using System.Collections.Generic;
using Cymevio.Database.Provider.Data.Trigger;

namespace Cymevio.Database.Provider.Data.Database
{
    public class TableData : DbBaseData
    {
        public TableData(string name) : base(name, DbObjectType.Table)
        {
            // Created once and never replaced. Indexes and Triggers are plain lists because the
            // dialects' loaders take a List directly.
            Columns = new DbBaseCollection<ColumnData>();
            Indexes = new List<IndexData>();
            Triggers = new List<TriggerData>();
        }

        public DbBaseCollection<ColumnData> Columns { get; private set; }
        public List<IndexData> Indexes { get; private set; }
        public List<TriggerData> Triggers { get; private set; }
    }
}

// Stand-in for Stimulsoft Reports: the report dictionary. It holds the data sources of the template
// (name, NameInSource "DataSetName.TableName", columns) and the data registered with RegData, and
// Synchronize adds a data source for every registered table not yet described.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace Stimulsoft.Report.Dictionary
{
    public class StiDictionary
    {
        private readonly Dictionary<string, DataSet> registeredData = new Dictionary<string, DataSet>(StringComparer.OrdinalIgnoreCase);

        public StiDictionary(StiReport report)
        {
            Report = report;
        }

        public StiReport Report { get; private set; }

        public StiDataSourcesCollection DataSources { get; } = new StiDataSourcesCollection();

        public void RegData(string name, DataSet dataSet)
        {
            registeredData[name ?? dataSet.DataSetName] = dataSet;
        }

        public void ClearRegisteredData()
        {
            registeredData.Clear();
        }

        /// <summary>
        /// Adds a data source for each table of each registered DataSet that no data source names in
        /// NameInSource yet, and adds the missing columns to those that do.
        /// </summary>
        public void Synchronize()
        {
            foreach (var pair in registeredData)
            {
                foreach (DataTable table in pair.Value.Tables)
                {
                    var nameInSource = pair.Key + "." + table.TableName;
                    var source = DataSources.OfType<StiDataTableSource>()
                        .FirstOrDefault(s => string.Equals(s.NameInSource, nameInSource, StringComparison.OrdinalIgnoreCase));
                    if (source == null)
                    {
                        var name = table.TableName;
                        for (var i = 2; DataSources[name] != null; i++)
                        {
                            name = table.TableName + i;
                        }
                        source = new StiDataTableSource(nameInSource, name, name);
                        DataSources.Add(source);
                    }
                    foreach (DataColumn column in table.Columns)
                    {
                        if (source.Columns[column.ColumnName] == null)
                        {
                            source.Columns.Add(new StiDataColumn(column.ColumnName, column.DataType));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The registered table a data source reads, or null when none is registered for it.
        /// </summary>
        public DataTable GetData(StiDataSource source)
        {
            var tableSource = source as StiDataTableSource;
            var path = tableSource != null ? tableSource.NameInSource : source.Name;
            var dot = path.IndexOf('.');
            DataSet dataSet;
            if (dot > 0 && registeredData.TryGetValue(path.Substring(0, dot), out dataSet))
            {
                var tableName = path.Substring(dot + 1);
                return dataSet.Tables.Contains(tableName) ? dataSet.Tables[tableName] : null;
            }
            foreach (var registered in registeredData.Values)
            {
                if (registered.Tables.Contains(path))
                {
                    return registered.Tables[path];
                }
            }
            return null;
        }
    }

    public abstract class StiDataSource
    {
        protected StiDataSource(string name, string alias)
        {
            Name = name;
            Alias = alias;
        }

        public string Name { get; set; }

        public string Alias { get; set; }

        public StiDataColumnsCollection Columns { get; } = new StiDataColumnsCollection();

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A data source read from a registered DataSet's table; NameInSource is "DataSetName.TableName".
    /// </summary>
    public class StiDataTableSource : StiDataSource
    {
        public StiDataTableSource()
            : this(string.Empty, string.Empty, string.Empty)
        {
        }

        public StiDataTableSource(string nameInSource, string name, string alias)
            : base(name, alias)
        {
            NameInSource = nameInSource;
        }

        public string NameInSource { get; set; }
    }

    public class StiDataColumn
    {
        public StiDataColumn(string name, Type type)
        {
            Name = name;
            Alias = name;
            Type = type ?? typeof(object);
        }

        public string Name { get; set; }

        public string Alias { get; set; }

        public Type Type { get; set; }
    }

    public class StiDataSourcesCollection : Collection<StiDataSource>
    {
        public StiDataSource this[string name]
        {
            get { return this.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }

    public class StiDataColumnsCollection : Collection<StiDataColumn>
    {
        public StiDataColumn this[string name]
        {
            get { return this.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)); }
        }
    }
}

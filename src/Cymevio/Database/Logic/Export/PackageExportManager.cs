/*
 * Looks up each named table in the loaded table list, reads all its rows, copies its nullability
 * and primary key onto the result, and adds it to one DataSet written as XML with schema, so the
 * package keeps that structure for a later import. Progress is raised after each table, the finish
 * once at the end.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data.Database;
using Cymevio.Framework.Base;

namespace Cymevio.Database.Logic.Export
{
    /// <summary>
    /// Writes tables of the current database, their columns, keys and rows, into one package: a
    /// DataSet's XML with its schema.
    /// </summary>
    public class PackageExportManager : BaseIEManager
    {
        public void ExportPackage(DatabaseProvider provider, List<string> tableNames, string filePath)
        {
            DataSet package = new DataSet("Package");
            provider.LoadTableList(false);
            for (int i = 0; i < tableNames.Count; i++)
            {
                // First throws if a name is not in the list, before the package file is written.
                TableData table = provider.Server.CurrentDatabase.Tables.OfType<TableData>().First(t => t.Name == tableNames[i]);
                provider.LoadTableData(table);
                DataTable data = provider.ExecuteSelect(provider.GetSelectCmd(table.Name, null));
                data.TableName = table.Name;
                foreach (ColumnData column in table.Columns)
                    data.Columns[column.Name].AllowDBNull = !column.NotNull;
                data.PrimaryKey = table.Columns.Where(column => column.IsPrimaryKey).Select(column => data.Columns[column.Name]).ToArray();
                package.Tables.Add(data);
                // Percent of tables done, in whole numbers: with three tables 33, 66, 100.
                RaiseStep((i + 1) * 100 / tableNames.Count, table.Name);
            }
            package.WriteXml(filePath, XmlWriteMode.WriteSchema);
            RaiseFinished(string.Format("{0} tables exported.", tableNames.Count));
        }
    }
}

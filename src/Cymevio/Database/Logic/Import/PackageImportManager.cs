using System.Data;
using Cymevio.Database.Provider;
using Cymevio.Framework.Base;

namespace Cymevio.Database.Logic.Import
{
    /// <summary>
    /// Loads a package that PackageExportManager wrote into the current database: each table is
    /// created where it is missing, and its rows added.
    /// </summary>
    public class PackageImportManager : BaseIEManager
    {
        public void ImportPackage(DatabaseProvider provider, string filePath)
        {
            DataSet package = new DataSet();
            package.ReadXml(filePath, XmlReadMode.ReadSchema);
            for (int i = 0; i < package.Tables.Count; i++)
            {
                DataTable table = package.Tables[i];
                TableWriter.Write(provider, table, table.TableName, 0, null);
                RaiseStep((i + 1) * 100 / package.Tables.Count, table.TableName);
            }
            RaiseFinished(string.Format("{0} tables imported.", package.Tables.Count));
        }
    }
}

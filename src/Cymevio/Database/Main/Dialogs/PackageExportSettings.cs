using System.Collections.Generic;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// The package file and the tables put into it.
    /// </summary>
    public class PackageExportSettings
    {
        public PackageExportSettings()
        {
            FilePath = "";
            Tables = new List<string>();
        }

        public string FilePath { get; set; }
        public List<string> Tables { get; private set; }
    }
}

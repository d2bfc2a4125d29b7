using System.Collections.Generic;

namespace Cymevio.Database.Logic.Import
{
    /// <summary>
    /// How a CSV file is read and which table column each of its columns goes to.
    /// </summary>
    public class CsvImportParameters
    {
        public CsvImportParameters()
        {
            Delimiter = ',';
            FirstRowHeader = true;
            Mapping = new Dictionary<string, string>();
        }

        public char Delimiter { get; set; }

        /// <summary>
        /// Without a header the columns are named Column1, Column2, ...
        /// </summary>
        public bool FirstRowHeader { get; set; }

        /// <summary>
        /// The table column of a file column; one not named here goes to the column of its own
        /// name, one mapped to an empty name is left out.
        /// </summary>
        public Dictionary<string, string> Mapping { get; private set; }
    }
}

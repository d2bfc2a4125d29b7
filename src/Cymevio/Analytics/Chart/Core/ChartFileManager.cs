#region

using System;
using System.IO;
using System.Text;
using Ionic.Zip;
using Cymevio.Analytics.Chart.Core.Data;
using Cymevio.Common.IO;
using Cymevio.Common.Serialization;

#endregion

namespace Cymevio.Analytics.Chart.Core
{
    /// <summary>
    /// Reads and writes a chart file, a zip archive holding the serialized ChartDataContainer under
    /// ChartDataName and the chart definition under ChartDefName. Entries are unpacked to temporary
    /// files and written back from them.
    /// </summary>
    public class ChartFileManager
    {
        private ChartDataContainer chartDataContainer;
        private string chartDefinitionFile = string.Empty;
        private string chartDataFile = string.Empty;
        private string chartFile = string.Empty;
        /// <summary>
        /// Entry names inside the archive; writing and reading must use the same names.
        /// </summary>
        public string ChartDataName = "ChartData";
        public string ChartDefName = "ChartDefinition";

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartFileManager"/> class.
        /// </summary>
        public ChartFileManager()
        {
        }

        /// <summary>
        /// Gets or sets the chart data container.
        /// </summary>
        /// <value>The chart data container.</value>
        public ChartDataContainer ChartDataContainer
        {
            get { return chartDataContainer; }
            set { chartDataContainer = value; }
        }

        /// <summary>
        /// Gets the chart data.
        /// </summary>
        /// <value>The chart data.</value>
        public ChartData ChartData
        {
            // Always the first chart; throws NullReferenceException before OpenFile or NewFile has
            // set the container.
            get { return chartDataContainer.Charts[0]; }
        }

        /// <summary>
        /// Gets or sets the chart definition file.
        /// </summary>
        /// <value>The chart definition file.</value>
        public string ChartDefinitionFile
        {
            get { return chartDefinitionFile; }
            set { chartDefinitionFile = value; }
        }

        /// <summary>
        /// Gets or sets the chart data file.
        /// </summary>
        /// <value>The chart data file.</value>
        public string ChartDataFile
        {
            get { return chartDataFile; }
            set { chartDataFile = value; }
        }

        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <param name="chartFile">The chart file.</param>
        public string GetTableName(string chartFile)
        {
            // Reads only the data entry and leaves this manager's own container and paths
            // unchanged.
            var tempFile = new TempFile();
            var tempChartDataFile = tempFile.Path;

            ExtractFile(string.Empty, chartFile, ChartDataName, tempChartDataFile);

            var chartDataContainer = SerializationUtility.DeserializeXml<ChartDataContainer>(tempChartDataFile);
            return chartDataContainer.Charts[0].TableName;
        }

        /// <summary>
        /// Opens the file.
        /// </summary>
        /// <param name="chartFile">The chart file.</param>
        public void OpenFile(string chartFile)
        {
            // Kept so SaveFile and UpdateFile write back into the same archive.
            this.chartFile = chartFile;

            var tempFile = new TempFile();
            // Each entry is unpacked to its own temporary file; the paths are kept because
            // SaveFile writes back from them and ChartExportManager loads the definition from
            // ChartDefinitionFile.
            ChartDefinitionFile = tempFile.Path;

            ExtractFile(string.Empty, chartFile, ChartDefName, ChartDefinitionFile);

            tempFile = new TempFile();
            ChartDataFile = tempFile.Path;

            ExtractFile(string.Empty, chartFile, ChartDataName, ChartDataFile);

            // Only the data entry is parsed here; the definition stays a file for the chart
            // serializer.
            chartDataContainer = SerializationUtility.DeserializeXml<ChartDataContainer>(ChartDataFile);
        }

        /// <summary>
        /// News the file.
        /// </summary>
        /// <param name="chartFile">The chart file.</param>
        public void NewFile(string chartFile)
        {
            // Starts with one chart carrying a new Guid, so ChartData and Charts[0] work right
            // away.
            this.chartFile = chartFile;
            ChartDataContainer = new ChartDataContainer();
            ChartDataContainer.Charts.Add(new ChartData(true));

            using (var zip = new ZipFile(chartFile, Encoding.UTF8))
            {
                var tempDataFile = new TempFile();
                var tempDefinitionFile = new TempFile();

                var tchartdatafile = tempDataFile.Path;
                var chartdefinitionfile = tempDefinitionFile.Path;

                // The container XML is stored under ChartDataName, the entry OpenFile and
                // GetTableName read back, and the definition of an empty chart under ChartDefName.
                SerializationUtility.SerializeXml<ChartDataContainer>(chartDataContainer, tchartdatafile);
                using (var chart = new System.Windows.Forms.DataVisualization.Charting.Chart())
                    chart.Serializer.Save(chartdefinitionfile);

                FileStream fs = new FileStream(tchartdatafile, FileMode.Open, FileAccess.Read);
                // DotNetZip reads the stream only during Save, so it is closed after saving, not
                // before, and also when saving throws.
                try
                {
                    zip.AddEntry(ChartDataName, fs);
                    zip.AddEntry(ChartDefName, File.ReadAllBytes(chartdefinitionfile));

                    zip.AddEntry("MetaInfo.txt", "Version=1.0");

                    zip.Save(chartFile);
                }
                finally
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }

                File.Delete(tchartdatafile);
                File.Delete(chartdefinitionfile);
            }
            // The entries are unpacked to temp files as OpenFile does, so SaveFile can write back.
            OpenFile(chartFile);
        }

        /// <summary>
        /// Saves the file.
        /// </summary>
        public void SaveFile()
        {
            // Writes the in-memory container to its temporary file before both temporary files are
            // copied into the archive.
            SerializationUtility.SerializeXml<ChartDataContainer>(chartDataContainer, ChartDataFile);

            // Each call opens, updates and saves the archive on its own.
            UpdateFile(string.Empty, ChartDataName, ChartDataFile, string.Empty, string.Empty);
            UpdateFile(string.Empty, ChartDefName, ChartDefinitionFile, string.Empty, string.Empty);
        }

        /// <summary>
        /// Extracts the file.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="zipFile">The zip file.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="filePath">The file path.</param>
        public void ExtractFile(string folder, string zipFile, string fileName, string filePath)
        {
            // Archive paths use '/' as separator, e.g. folder "data" and file "ChartData" give
            // "data/ChartData".
            string path = fileName;
            if (folder.Length > 0)
            {
                path = folder + "/" + fileName;
            }

            using (var zip = new ZipFile(zipFile, Encoding.UTF8))
            {
                var entry = zip[path];
                if (entry == null)
                {
                    // A missing entry is skipped silently, and this method then writes no output
                    // file.
                    return;
                }

                var buffersize = 32768;
                var buffer = new byte[buffersize];

                // The entry is extracted fully into memory, then copied out in 32 KB blocks, so
                // memory use grows with the entry size.
                using (var outfile = new MemoryStream())
                {
                    entry.Extract(outfile);
                    outfile.Seek(0, SeekOrigin.Begin);

                    // FileMode.Create overwrites any existing file at filePath.
                    using (var fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                    {
                        while (true)
                        {
                            var bytesread = outfile.Read(buffer, 0, buffer.Length);
                            if (bytesread <= 0)
                            {
                                break;
                            }
                            fileStream.Write(buffer, 0, bytesread);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the file.
        /// </summary>
        /// <param name="folder">The folder.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="fileFullPath">The file full path.</param>
        /// <param name="subFileName">Name of the sub file.</param>
        /// <param name="subFilePath">The sub file path.</param>
        public void UpdateFile(string folder, string fileName, string fileFullPath, string subFileName,
                               string subFilePath)
        {
            using (var zip = new ZipFile(chartFile, Encoding.UTF8))
            {
                // The tick count names a fresh folder, so the copy can carry the entry name
                // without clashing with other temp files.
                var newdir = Path.Combine(Path.GetTempPath(), DateTime.Now.Ticks.ToString());
                Directory.CreateDirectory(newdir);

                var subfile = "";
                // DotNetZip names the entry after the file's own name, so the source is first
                // copied to a file named like the entry; an empty folder puts it at the archive
                // root.
                var srcFile = Path.Combine(newdir, fileName);
                try
                {
                    File.Copy(fileFullPath, srcFile);
                    zip.UpdateFile(srcFile, folder);

                    if (subFileName.Length > 0)
                    {
                        subfile = Path.Combine(newdir, subFileName);
                        File.Copy(subFilePath, subfile);
                        zip.UpdateFile(subfile, folder);
                    }

                    // Saves over the archive given to OpenFile or NewFile.
                    zip.Save();
                }
                finally
                {
                    // Temporary copies are removed only after Save, since Save reads them, and
                    // also when a step throws.
                    File.Delete(srcFile);
                    if (subfile.Length > 0)
                    {
                        File.Delete(subfile);
                    }
                    // Directory.Delete without recursion needs an empty folder, so both copies are
                    // deleted first.
                    Directory.Delete(newdir);
                }
            }
        }
    }
}

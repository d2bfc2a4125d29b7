/*
 * Tests BIProjectManager, which keeps a project as a zip archive holding Project.xml, MetaInfo.txt
 * and one folder entry per item kind. The tests create a project, open it, change it in memory and
 * save it. They then read the archive back, either with Ionic.Zip directly or through a fresh
 * manager, so what is checked is what reached the file. The key string given to the manager's
 * constructor must match between save and open, since a different one makes opening throw. Paths
 * come from the TempFolder base class through Dir and FileWith.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Cymevio.BI.Data.Report;
using Cymevio.Business.Logic.Project;
using Cymevio.Database.Provider;
using Cymevio.Framework.Data;
using Ionic.Zip;
using Xunit;

namespace Cymevio.Tests
{
    public class ProjectManagerTests : TempFolder
    {
        /// <summary>
        /// Reads one archive entry into memory and decodes it as UTF-8 without a byte-order mark.
        /// The second constructor argument makes invalid bytes throw, so a wrongly encoded entry
        /// fails the test here.
        /// </summary>
        private static string EntryText(string zipFile, string entry)
        {
            using (ZipFile zip = ZipFile.Read(zipFile))
            using (MemoryStream ms = new MemoryStream())
            {
                zip[entry].Extract(ms);
                return new UTF8Encoding(false, true).GetString(ms.ToArray());
            }
        }

        [Fact]
        public void NewOpenSaveAndSaveAsKeepTheProjectWithItsConnectionsEncrypted()
        {
            string file = Path.Combine(Dir, "Sales.bilayer");
            BIProjectManager pm = new BIProjectManager("secret");
            pm.NewProject(file);

            using (ZipFile zip = ZipFile.Read(file))
            {
                // Folder entries carry a trailing slash in the archive, while Project.xml and
                // MetaInfo.txt are plain entries.
                foreach (string folder in new[] { "Data/", "Reports/", "Charts/", "Queries/", "Dashboards/", "Scripts/", "Workflows/", "Resources/", "Project.xml", "MetaInfo.txt" })
                    Assert.Contains(folder, zip.EntryFileNames);
            }

            var project = pm.OpenProject(file);
            // The project name is the file name without its extension.
            Assert.Equal("Sales", project.ProjectName);
            ConnectionData cd = new ConnectionData();
            // A non-ASCII name checks that the text survives the round trip through the archive.
            cd.ConnectionName = "Müşteri";
            cd.ConnectionString = "Server=db;Password=hidden";
            cd.ProviderType = ProviderType.MySQL;
            project.ConnectionContainer.Connections.Add(cd);
            NReportItem report = new NReportItem();
            report.Name = "Aylık satış";
            project.Reports.Add(report);
            pm.AddFile("Report", "r.docrep", FileWith("r.docrep", "report"));
            pm.SaveProject();

            string xml = EntryText(file, "Project.xml");
            Assert.Contains("Aylık satış", xml);
            // The password text from the connection string must not appear in plain form in the
            // saved XML.
            Assert.DoesNotContain("hidden", xml);

            // A fresh manager sees only what the save wrote, not the first manager's memory.
            var reopened = new BIProjectManager("secret").OpenProject(file);
            ConnectionData back = reopened.ConnectionContainer.Connections.Single();
            Assert.Equal(cd.Id, back.Id);
            Assert.Equal("Müşteri", back.ConnectionName);
            Assert.Equal("Server=db;Password=hidden", back.ConnectionString);
            Assert.Equal(ProviderType.MySql, back.ProviderType);
            Assert.Equal(report.Identity, reopened.Reports.Single().Identity);
            Assert.ThrowsAny<Exception>(() => new BIProjectManager("other").OpenProject(file));

            string copy = Path.Combine(Dir, "Copy.bilayer");
            // Save-as must make the new path the current file and carry the item file and the
            // empty folders into the copy, as the next checks show.
            pm.SaveProject(copy);
            Assert.Equal(copy, BIProjectManager.CurrentProjectFile);
            Assert.Equal("report", pm.ExtractFile("Report", "r.docrep"));
            using (ZipFile zip = ZipFile.Read(copy))
                Assert.Contains("Queries/", zip.EntryFileNames);
            Assert.Equal("Müşteri", new BIProjectManager("secret").OpenProject(copy).ConnectionContainer.Connections[0].ConnectionName);

            // A save that cannot be written is not taken for one that was.
            File.Delete(copy);
            // The "gone" folder is never created, so this path cannot be written and the save must
            // throw.
            Assert.ThrowsAny<Exception>(() => pm.SaveProject(Path.Combine(Dir, "gone", "Sales.bilayer")));
        }

        [Fact]
        public void NewProjectReplacesAnExistingFile()
        {
            // The file exists but is not a zip archive, so NewProject must overwrite it rather
            // than read it.
            string file = FileWith("Old.bilayer", "not a project");
            BIProjectManager pm = new BIProjectManager("");
            pm.NewProject(file);
            // An empty connection list shows that a fresh project was written.
            Assert.Empty(pm.OpenProject(file).ConnectionContainer.Connections);
        }

        [Fact]
        public void ItemFilesAreAddedExtractedUpdatedAndDeleted()
        {
            string file = Path.Combine(Dir, "Items.bilayer");
            BIProjectManager pm = new BIProjectManager("secret");
            pm.NewProject(file);
            pm.OpenProject(file);
            string item = FileWith("item.ndb", "v1");
            string output = Path.Combine(Dir, "out");

            // The item is stored together with a sub file, here a preview image.
            pm.AddFile("DashManager", "board.ndb", item, "board.ndb_sub", FileWith("preview", "image"));
            pm.AddFile("Archive", "q.qrydef", FileWith("q", "select 1"));
            Assert.Equal("v1", pm.ExtractFile("DashManager", "board.ndb"));
            // The three-argument overload writes the entry to a path instead of returning text.
            pm.ExtractFile("DashManager", "board.ndb_sub", output);
            Assert.Equal("image", File.ReadAllText(output));

            File.WriteAllText(item, "v2");
            // UpdateFile replaces the stored content with the file's current text, so "v1" becomes
            // "v2".
            pm.UpdateFile("DashManager", "board.ndb", item);
            Assert.Equal("v2", pm.ExtractFile("DashManager", "board.ndb"));

            // Passing the sub file name removes both entries.
            pm.DeleteFile("DashManager", "board.ndb", "board.ndb_sub");
            pm.DeleteFile("Archive", "q.qrydef");
            // A missing entry reads back as an empty string through the two-argument overload,
            // while the three-argument one throws with the message checked below.
            Assert.Equal("", pm.ExtractFile("DashManager", "board.ndb"));
            Assert.Equal("", pm.ExtractFile("Archive", "q.qrydef"));
            Exception missing = Assert.Throws<Exception>(() => pm.ExtractFile("DashManager", "board.ndb_sub", output));
            Assert.Equal("The file 'board.ndb_sub' doesn't exists.", missing.Message);

            // An item that has no stored preview is deleted all the same.
            pm.AddFile("Archive", "w.nwf", FileWith("w", "flow"));
            pm.DeleteFile("Archive", "w.nwf", "w.nwf_thm");
            Assert.Equal("", pm.ExtractFile("Archive", "w.nwf"));
        }
    }
}

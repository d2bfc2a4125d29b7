/*
 * Tests ConfigManager reading and saving AppSettings.xml under Dir, and the recent-files rules of
 * ProjectConfig. The constructor points XDG_CONFIG_HOME at Dir, so each test works on its own
 * settings folder. The defaults checked are a paging count of 500, a width of 900 and
 * OpenLastProject set to true.
 */
using System;
using System.IO;
using Cymevio.Database.Main.Data.Settings;
using Cymevio.Database.Main.Logic;
using Xunit;

namespace Cymevio.Tests
{
    public class SettingsTests : TempFolder
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so the variable is set again, to that test's
        /// Dir, before every test.
        /// </summary>
        public SettingsTests()
        {
            // Mono takes the user's application-data folder from XDG_CONFIG_HOME.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
        }

        private string SettingsFile
        {
            // This is where the settings are expected under the application-data folder that
            // XDG_CONFIG_HOME now points to.
            get { return Path.Combine(Dir, "Cymevio Software", "BI Studio", "AppSettings.xml"); }
        }

        [Fact]
        public void SettingsAreSavedAndReadBackFromTheApplicationDataFolder()
        {
            ConfigManager config = new ConfigManager();
            config.ReadSetting();
            // No file exists yet, so ReadSetting gives the defaults and an empty recent-files
            // list.
            Assert.Equal(500, config.AppSettings.GeneralSettings.SqlPagingCount);
            Assert.Empty(config.AppSettings.ProjectSettings.RecentFiles);

            config.AppSettings.ProjectSettings.NoteRecentFiles("/p/sales.bilayer");
            config.AppSettings.GeneralSettings.AppWidth = 1280;
            config.AppSettings.GeneralSettings.AppHeight = 720;
            config.AppSettings.GeneralSettings.SqlPagingCount = 250;
            config.SaveSetting();
            Assert.True(File.Exists(SettingsFile));

            // A second manager reads the file from disk, so the values below prove the save and
            // not the in-memory state.
            ConfigManager again = new ConfigManager();
            again.ReadSetting();
            Assert.Equal("/p/sales.bilayer", again.AppSettings.ProjectSettings.RecentFiles[0].FilePath);
            Assert.Equal(1280, again.AppSettings.GeneralSettings.AppWidth);
            Assert.Equal(720, again.AppSettings.GeneralSettings.AppHeight);
            Assert.Equal(250, again.AppSettings.GeneralSettings.SqlPagingCount);
        }

        [Fact]
        public void AnEmptySettingsFileGivesTheDefaults()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsFile));
            // An empty file must give the same defaults as a missing one rather than a read error.
            File.WriteAllText(SettingsFile, "");
            ConfigManager config = new ConfigManager();
            config.ReadSetting();
            Assert.Equal(900, config.AppSettings.GeneralSettings.AppWidth);
            Assert.True(config.AppSettings.GeneralSettings.OpenLastProject);
        }

        [Fact]
        public void RecentFilesMoveAReopenedFileToTheEndAndKeepTheNewestTen()
        {
            ProjectConfig settings = new ProjectConfig();
            // Noting p0 to p11 with a limit of ten drops p0 and p1 and leaves p2 to p11.
            for (int i = 0; i < 12; i++)
                settings.NoteRecentFiles("p" + i);
            // The name " p5 " is trimmed and matches p5, which moves to the end without a
            // duplicate. The list stays at ten items, starting with p2 and ending with p5.
            settings.NoteRecentFiles(" p5 ");

            Assert.Equal(10, settings.RecentFiles.Count);
            Assert.Equal("p2", settings.RecentFiles[0].FilePath);
            Assert.Equal("p5", settings.RecentFiles[9].FilePath);
            Assert.Single(settings.RecentFiles.FindAll(f => f.FilePath == "p5"));
        }
    }
}

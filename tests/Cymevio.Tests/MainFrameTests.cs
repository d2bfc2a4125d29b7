using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App;
using Cymevio.Database.Main;
using Cymevio.Database.Main.Logic;
using Xunit;

namespace Cymevio.Tests
{
    public class MainFrameTests : TempFolder
    {
        private ConfigManager config;

        public MainFrameTests()
        {
            // Mono takes the user's application-data folder, where the settings live, from here.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
        }

        private static Control Field(Form form, string name)
        {
            return Dialogs.All(form).First(control => control.Name == name);
        }

        private static void Pump()
        {
            for (int i = 0; i < 40; i++)
                Application.DoEvents();
        }

        /// <summary>
        /// What Program.Main does after the licence gate: the splash screen, the licence
        /// information, the settings and the main window, shown with the project given; the trial
        /// window it shows at the start is closed.
        /// </summary>
        private MainFrame Start(string projectFile)
        {
            Program.ShowSplashScreen();
            LicenseManager.ReadLicenseInformation();
            config = new ConfigManager();
            config.ReadSetting();
            Program.appSettings = config.AppSettings;
            Program.appSettings.GeneralSettings.LastUpdateCheck = DateTime.Now;
            MainFrame frame = new MainFrame();
            typeof(Program).GetField("mainFrame", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, frame);
            frame.ProjectFilePath = projectFile;
            Dialogs.WhenShown("Trial", form => form.Close());
            frame.Show();
            Pump();
            return frame;
        }

        /// <summary>
        /// Closes the main window and saves the settings, as Program.Main does at the end.
        /// </summary>
        private void Stop(MainFrame frame)
        {
            frame.Close();
            Pump();
            config.SaveSetting();
        }

        [Fact]
        public void ANewProjectIsSavedAndOpenedAgainFromTheRecentProjects()
        {
            string file = Path.Combine(Dir, "Sales.bilayer");
            Dialogs.WhenShown("Open Project", form =>
            {
                ((CheckBox)Field(form, "chkNew")).Checked = true;
                ((Button)Field(form, "btnOk")).PerformClick();
            });
            Dialogs.OnShown("New Project", field =>
            {
                field("txtName").Text = "Sales";
                field("txtFolder").Text = Dir;
            });
            MainFrame frame = Start("");
            Assert.Equal("Sales", frame.ProjectCurrent.ProjectName);
            Dialogs.ClickItem(frame, "Save Project");
            Stop(frame);

            string[] offered = null;
            Dialogs.WhenShown("Open Project", form =>
            {
                ListBox projects = (ListBox)Field(form, "lbProjects");
                offered = projects.Items.Cast<string>().ToArray();
                projects.SelectedItem = file;
                ((Button)Field(form, "btnOk")).PerformClick();
            });
            MainFrame again = Start("");
            try
            {
                Assert.Equal(new[] { file }, offered);
                Assert.Equal("Sales", again.ProjectCurrent.ProjectName);
            }
            finally
            {
                Stop(again);
            }
        }
    }
}

/*
 * Drives four of the application's dialogs through Dialogs.OnShown. OnShown is armed first, then
 * the dialog is shown modally, and the watcher fills the inputs and presses OK once the window
 * appears. Three tests press OK on bad input first to read the refusal, then correct the input and
 * leave the final OK to OnShown. The update check runs instead against a local HTTP listener,
 * whose answer the test changes between calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Cymevio.Business.Logic.Project;
using Cymevio.Common.Util;
using Cymevio.Database.Logic.Win.Dialogs;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Provider;
using Cymevio.Framework.Data;
using Xunit;

namespace Cymevio.Tests
{
    public class DialogTests : TempFolder
    {
        [Fact]
        public void TheConnectDialogListsTheProjectsConnectionsAndHandsTheChosenOneOn()
        {
            // The project is created and then opened, so CurrentProject exists to take the two
            // SQLite connections added below.
            BIProjectManager pm = new BIProjectManager("");
            pm.NewProject(Path.Combine(Dir, "Shop.bilayer"));
            pm.OpenProject(Path.Combine(Dir, "Shop.bilayer"));
            foreach (string name in new[] { "Sales", "Stock" })
                pm.CurrentProject.ConnectionContainer.Connections.Add(new ConnectionData { ConnectionName = name, ProviderType = ProviderType.SQLite });
            MainWindow window = new MainWindow(null, pm);
            string[] listed = null;
            // The watcher first presses OK with nothing selected and checks that nothing reached
            // the window. It then selects the second item, Stock, and OnShown's own OK click
            // passes it on as window.Connected.
            Dialogs.OnShown("Connect", field =>
            {
                ListView connections = (ListView)field("lvConnections");
                listed = connections.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
                ((Button)field("btnOk")).PerformClick();
                Assert.Null(window.Connected);
                connections.Items[1].Selected = true;
            });
            using (ConnectDialog dialog = new ConnectDialog(null, window, window, window))
            {
                dialog.PopulateConnections();
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            }

            Assert.Equal(new[] { "Sales", "Stock" }, listed);
            Assert.Equal("Stock", window.Connected.ConnectionName);
        }

        [Fact]
        public void TheProjectSetupGivesTheNewProjectsFileAndRefusesAnEmptyName()
        {
            string refusal = null;
            // With a folder but no name, the first OK is refused and the error label is read. The
            // name Sales is then set, and OnShown's OK accepts it, giving Dir/Sales.bilayer as the
            // project path.
            Dialogs.OnShown("New Project", field =>
            {
                field("txtFolder").Text = Dir;
                ((Button)field("btnOk")).PerformClick();
                refusal = field("lbError").Text;
                field("txtName").Text = "Sales";
            });
            using (ProjectSetupDialog dialog = new ProjectSetupDialog(null, null, null, true))
            {
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.Equal(Path.Combine(Dir, "Sales.bilayer"), dialog.ProjectFullPath);
            }
            Assert.Equal("A project needs a name.", refusal);
        }

        [Fact]
        public void TheUpdateCheckReportsANewerVersionNoUpdateForTheSameOneAndNothingForAnotherAnswer()
        {
            HttpListener listener = new HttpListener();
            string url = "http://127.0.0.1:" + new Random().Next(20000, 40000) + "/update/";
            listener.Prefixes.Add(url);
            listener.Start();
            string newest = "2.0.0.0";
            // The server thread answers every request with the current value of newest plus a
            // newline, so changing newest between checks changes the next answer. The catch
            // swallows the HttpListenerException that GetContext throws once Stop is called, and
            // the loop ends when IsListening turns false.
            Thread server = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = listener.GetContext();
                        byte[] answer = System.Text.Encoding.ASCII.GetBytes(newest + "\n");
                        context.Response.OutputStream.Write(answer, 0, answer.Length);
                        context.Response.Close();
                    }
                    catch (HttpListenerException)
                    {
                    }
                }
            }) { IsBackground = true };
            server.Start();
            try
            {
                string told = null;
                using (UpdateCheckManager manager = new UpdateCheckManager())
                {
                    manager.OnUpdate += (current, found, update) => told = found + " " + update;
                    manager.CheckForUpdate(url, new Version(1, 5));
                    Assert.Equal("2.0.0.0 True", told);
                    newest = "1.5";
                    manager.CheckForUpdate(url, new Version(1, 5));
                    Assert.Equal("1.5 False", told);
                    newest = "<html><body>Moved</body></html>";
                    told = null;
                    manager.CheckForUpdate(url, new Version(1, 5));
                    Assert.Null(told);
                }
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void TheLicenseActivatorRefusesAnActivationCode()
        {
            string refusal = null;
            // The code is Base64 of the integer 4 as four bytes, four more bytes and the UTF-16
            // text Name|Ada. OnShown's second OK is refused as well, so OnShown sets Cancel, and
            // ShowDialog returns it.
            Dialogs.OnShown("Activation", field =>
            {
                field("txtCode").Text = Convert.ToBase64String(BitConverter.GetBytes(4).Concat(new byte[] { 1, 2, 3, 4 }).Concat(System.Text.Encoding.Unicode.GetBytes("Name|Ada")).ToArray());
                ((Button)field("btnOk")).PerformClick();
                refusal = field("lbError").Text;
            });
            using (LicenseActivator dialog = new LicenseActivator(Dir))
                Assert.Equal(DialogResult.Cancel, dialog.ShowDialog());
            Assert.Equal("The activation code was refused.", refusal);
        }
    }
}

/*
 * Tests start-up pieces that need no database: localized texts and images loaded from resources,
 * the crash report posted as a form, and the unhandled exception dialog. The post test listens on
 * a local HttpListener and reads the request body on a worker task while the submitter posts from
 * the test thread.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using Cymevio.Business.Main;
using Cymevio.Common.Web;
using Cymevio.DatabaseMaster.Main.Dialogs;
using Xunit;

namespace Cymevio.Tests
{
    public class StartTests
    {
        [Fact]
        public void TextsAndImagesLoadFromTheEmbeddedResources()
        {
            Assert.Equal("Information", global::Localized.Information);
            Assert.Equal("Workflows", global::Localized.Workflows);
            Assert.Equal("Yes", Cymevio.Business.Main.Controls.Localized.Yes);
            Assert.Equal(32, Images.DbTables_32.Width);
            Assert.NotNull(Images.BI);
        }

        [Fact]
        public void TheCrashReportIsPostedAsAForm()
        {
            // Binding to port 0 lets the system pick a free port, and the probe is stopped so that
            // HttpListener can use it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string url = "http://127.0.0.1:" + port + "/submit/";
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add(url);
                listener.Start();
                // GetContext blocks until a request arrives, so it runs on a task started before
                // Post is called.
                Task<NameValueCollection> received = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    // Closing the response ends the request, so Post can complete.
                    context.Response.Close();
                    // The body is parsed as URL-encoded form data, so the "&" in "Disk full &
                    // more" survives only if the submitter encodes values.
                    return HttpUtility.ParseQueryString(body);
                });

                HttpPostSubmitter submitter = new HttpPostSubmitter();
                submitter.Url = url;
                submitter.PostItems.Add("subject", "Application Error");
                submitter.PostItems.Add("exception", "Disk full & more");
                submitter.Type = HttpPostSubmitter.PostTypeEnum.Post;
                submitter.Post();

                // Result waits for the listener task to return the parsed fields.
                Assert.Equal("Application Error", received.Result["subject"]);
                Assert.Equal("Disk full & more", received.Result["exception"]);
            }
        }

        [Fact]
        public void SendingTheErrorReportHandsOverTheException()
        {
            UnhandledExceptionDialog.SendExceptionClickEventArgs sent = null;
            using (UnhandledExceptionDialog dialog = new UnhandledExceptionDialog("Application Error", new InvalidOperationException("Disk full"), "Cymevio 1.0", "SQLite"))
            {
                dialog.OnSendExceptionClick += (sender, args) => sent = args;
                dialog.Show();
                ((Button)dialog.Controls.Find("btnSend", false).Single()).PerformClick();
            }
            Assert.Equal("Application Error", sent.ExceptionTitle);
            Assert.Contains("Disk full", sent.ExceptionMsg);
            // The event carries the dialog title, a message containing the exception text, and a
            // restart flag that is false here.
            Assert.False(sent.RestartApp);
        }
    }
}

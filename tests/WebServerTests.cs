/*
 * Tests drive the program through its window and over HTTP, sharing one WebServer singleton across
 * tests. SetUp clears the saved settings key and builds a fresh temporary folder named root, with
 * a file beside it that lies outside what is served. TearDown turns logging off, stops the server,
 * disposes any form and deletes the whole temporary folder. OpenForm must run before any request,
 * since the tests expect the server to answer right after it returns. Send runs the socket work on
 * a pool thread while the test thread pumps UI messages, because the server's logging waits on the
 * UI thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using NUnit.Framework;

namespace WebServer.Tests
{
    /// <summary>
    /// Drives the program as a user does: a MainForm opened on a display, its buttons pressed, and
    /// HTTP requests sent to port 80 on 127.0.0.1.
    /// </summary>
    [TestFixture]
    public class WebServerTests
    {
        /// <summary>
        /// Six bytes written to data.gif; the response tail must match them byte for byte, and
        /// their count gives the expected Content-Length of 6.
        /// </summary>
        private static readonly byte[] BINARY = { 0x00, 0xFF, 0x10, 0x80, 0x0D, 0x0A };
        /// <summary>
        /// Ends with a directory separator, so file paths are built by plain concatenation.
        /// </summary>
        private string root;
        private MainForm form;

        [SetUp]
        public void SetUp()
        {
            // The false argument means no exception when the key is absent, so each test starts
            // with no saved settings.
            Registry.CurrentUser.DeleteSubKeyTree(Constants.APP_REGKEY, false);
            // A new GUID per test keeps runs from seeing each other's files.
            string parent = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            root = Path.Combine(parent, "root") + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(Path.Combine(root, "sub"));
            File.WriteAllText(root + "index.html", "<p>home</p>");
            File.WriteAllBytes(root + "data.gif", BINARY);
            File.WriteAllText(Path.Combine(root, "sub", "page.htm"), "<p>sub</p>");
            File.WriteAllText(root + "notes.xyz", "notes");
            // Placed in the parent folder, beside root, so only a path with ../ could reach it.
            File.WriteAllText(Path.Combine(parent, "secret.html"), "secret");
        }

        [TearDown]
        public void TearDown()
        {
            if (form != null)
            {
                // Stop aborts the server thread while it may be logging through Invoke: after a test
                // no UI thread answers, and such an abort now and then crashes Mono on the thread's exit.
                form.checkBoxDisableLog.Checked = true;
            }
            // Runs whether or not a form was opened.
            WebServer.getInstance().stop();
            if (form != null)
            {
                form.Dispose();
                form = null;
            }
            // The first GetDirectoryName only strips the trailing separator, giving the root
            // folder; the second gives its parent, so secret.html is deleted too.
            Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(root)), true);
        }

        private void OpenForm(string serverRoot)
        {
            form = new MainForm();
            // Passing null keeps whatever folder the form loaded from the registry.
            if (serverRoot != null)
            {
                form.textBoxServerRoot.Text = serverRoot;
            }
            form.Show();
            // Lets queued messages run, so the form's load work finishes before the test goes on.
            Application.DoEvents();
        }

        private T Member<T>(string name)
        {
            // GetField returns null for an unknown name, which makes GetValue throw, so a misspelt
            // field fails the test at once.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Click(string button)
        {
            // PerformClick raises the same Click handler a user would, and DoEvents runs what it
            // queues.
            Member<Button>(button).PerformClick();
            Application.DoEvents();
        }

        // Waits while the UI thread keeps pumping, since the server thread logs through Invoke.
        private static void PumpUntil(Func<bool> done)
        {
            // Ten-second limit; the assert below checks once more, so a condition met at the last
            // moment still passes.
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.IsTrue(done(), "timed out");
        }

        private static byte[] Send(string request)
        {
            // Kept off the test thread; blocking here would stop the pumping that the server's
            // logging needs.
            Task<byte[]> task = Task.Run(() =>
            {
                using (TcpClient client = new TcpClient("127.0.0.1", Constants.DEFAULT_SERVER_PORT))
                {
                    NetworkStream stream = client.GetStream();
                    byte[] bytes = Encoding.ASCII.GetBytes(request);
                    stream.Write(bytes, 0, bytes.Length);
                    MemoryStream response = new MemoryStream();
                    // CopyTo reads until the server closes the connection, so an empty result
                    // means it closed without writing anything.
                    stream.CopyTo(response);
                    return response.ToArray();
                }
            });
            PumpUntil(() => task.IsCompleted);
            return task.Result;
        }

        private static string Get(string path)
        {
            return Encoding.ASCII.GetString(Send("GET " + path + " HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n"));
        }

        [Test]
        public void StartOpensWindowWithSavedFolderAndServesIt()
        {
            // Saved before the form opens, so the form must read it at construction.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(Constants.APP_REGKEY);
            key.SetValue(Constants.APP_REGKEY_SETTING_ROOT, root);
            key.Close();

            OpenForm(null);

            Assert.AreEqual(root, form.textBoxServerRoot.Text);
            StringAssert.EndsWith("<p>home</p>", Get("/"));
        }

        [Test]
        public void StopAndStartSwitchTheButtonAndServeTheTypedFolder()
        {
            OpenForm(null);
            Button start = Member<Button>("buttonStart");
            Assert.AreEqual("Stop server", start.Text);
            Assert.AreEqual(Color.Red, start.ForeColor);
            // With no folder saved, the server still listens but has nothing to serve for "/".
            StringAssert.StartsWith("HTTP/1.1 404 Not Found", Get("/"));

            form.checkBoxDisableLog.Checked = true; // see TearDown
            Click("buttonStart");
            Assert.AreEqual("Start server", start.Text);
            Assert.AreEqual(Color.Green, start.ForeColor);
            // Once stopped, nothing listens on the port, so the TcpClient constructor itself
            // throws.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", Constants.DEFAULT_SERVER_PORT).Close());

            // The folder is taken from the text box when the server starts again.
            form.textBoxServerRoot.Text = root;
            Click("buttonStart");
            Assert.AreEqual("Stop server", start.Text);
            StringAssert.EndsWith("<p>home</p>", Get("/"));
        }

        [Test]
        public void ServesFileBytesWithTypeAndLengthAndFilesInSubfolders()
        {
            OpenForm(root);

            // Sent without a Host header; the server still answers.
            byte[] response = Send("GET /data.gif HTTP/1.1\r\n\r\n");
            string text = Encoding.ASCII.GetString(response);
            StringAssert.StartsWith("HTTP/1.1 200 OK\r\n", text);
            StringAssert.Contains("Content-Type: image/gif\r\n", text);
            StringAssert.Contains("Content-Length: 6\r\n\r\n", text);
            byte[] body = new byte[BINARY.Length];
            // The body is taken from the end of the response, as many bytes as BINARY holds.
            Array.Copy(response, response.Length - body.Length, body, 0, body.Length);
            CollectionAssert.AreEqual(BINARY, body);

            string page = Get("/sub/page.htm");
            // Both .html and .htm files are sent as text/html.
            StringAssert.Contains("Content-Type: text/html\r\n", page);
            StringAssert.EndsWith("<p>sub</p>", page);
        }

        [Test]
        public void UnknownExtensionIsServedAsHtml()
        {
            OpenForm(root);

            string response = Get("/notes.xyz");
            StringAssert.Contains("Content-Type: text/html\r\n", response);
            StringAssert.EndsWith("notes", response);
        }

        [Test]
        public void StylesheetsAndNamesWithSeveralDotsGetTheirType()
        {
            // Both files are created before the form opens.
            File.WriteAllText(root + "style.css", "p{}");
            File.WriteAllBytes(root + "photo.v2.gif", BINARY);
            OpenForm(root);

            StringAssert.Contains("Content-Type: text/css\r\n", Get("/style.css"));
            // photo.v2.gif checks that the type comes from the text after the last dot.
            StringAssert.Contains("Content-Type: image/gif\r\n", Get("/photo.v2.gif"));
        }

        [Test]
        public void MissingFileAndPathOutsideTheFolderGive404()
        {
            OpenForm(root);

            StringAssert.StartsWith("HTTP/1.1 404 Not Found", Get("/missing.html"));
            // A path that climbs above root must neither be served nor leak the file's contents in
            // the body.
            string outside = Get("/../secret.html");
            StringAssert.StartsWith("HTTP/1.1 404 Not Found", outside);
            StringAssert.DoesNotContain("secret", outside);
        }

        [Test]
        public void RequestThatIsNotGetIsClosedUnanswered()
        {
            OpenForm(root);

            // Zero bytes back shows the connection was closed with no status line.
            Assert.AreEqual(0, Send("POST /index.html HTTP/1.1\r\n\r\n").Length);
        }

        [Test]
        public void RequestLineWithoutProtocolIsClosedAndServingGoesOn()
        {
            OpenForm(root);

            // A request line without a protocol part; the next request proves the listener
            // survived.
            Assert.AreEqual(0, Send("GET /index.html\r\n\r\n").Length);
            StringAssert.EndsWith("<p>home</p>", Get("/index.html"));
        }

        [Test]
        public void LogShowsRequestsAndCanBeClearedCopiedAndDisabled()
        {
            OpenForm(root);
            Get("/index.html");
            PumpUntil(() => form.richTextBoxLog.Text.Contains("Client wants to get:"));
            // Anchored at the start, so the connection message must be the first entry, after a
            // number and a bracketed pair of numbers split by a double colon.
            StringAssert.IsMatch(@"^\d+\[\d+::\d+\]Client Connected!! client IP=127\.0\.0\.1", form.richTextBoxLog.Text);

            Click("buttonCopyLog");
            Assert.AreEqual(form.richTextBoxLog.Text, Clipboard.GetText());

            Click("buttonClearLog");
            Assert.AreEqual("", form.richTextBoxLog.Text);

            form.checkBoxDisableLog.Checked = true;
            Get("/index.html");
            // A direct Logger write is also dropped while logging is off; DoEvents lets any queued
            // update run before the check.
            Logger.getInstance().write("dropped");
            Application.DoEvents();
            Assert.AreEqual("", form.richTextBoxLog.Text);
        }

        [Test]
        public void SettingsAreWrittenToDiskAndRestoredInTheNextWindow()
        {
            OpenForm(root);
            form.checkBoxStartMinimized.Checked = true;
            form.checkBoxMinimizeTray.Checked = false;
            form.checkBoxDisableLog.Checked = true;
            Settings.getInstance().saveSettings();

            // Mono keeps the registry as a values.xml file under the user's .mono folder, so this
            // checks the save reached disk.
            string values = File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                ".mono", "registry", "CurrentUser", "software", "webserverflite", "values.xml"));
            StringAssert.Contains(root, values);
            StringAssert.Contains(Constants.APP_REGKEY_SETTING_START_MINIMIZED, values);

            form.Dispose();
            // Not shown; the constructor alone must load every setting back.
            form = new MainForm();
            Assert.AreEqual(root, form.textBoxServerRoot.Text);
            Assert.IsTrue(form.checkBoxStartMinimized.Checked);
            Assert.IsFalse(form.checkBoxMinimizeTray.Checked);
            Assert.IsTrue(form.checkBoxDisableLog.Checked);
            // Never checked in this test, so it reads back as false.
            Assert.IsFalse(form.checkBoxRunStartup.Checked);
        }

        [Test]
        public void StartMinimizedGoesToTrayAndDoubleClickBringsItBack()
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(Constants.APP_REGKEY);
            key.SetValue(Constants.APP_REGKEY_SETTING_START_MINIMIZED, "1");
            key.SetValue(Constants.APP_REGKEY_SETTING_MINIMIZE_TO_TRAY, "1");
            key.Close();

            OpenForm(root);
            NotifyIcon icon = Member<NotifyIcon>("notifyIcon1");
            // The form hides itself after opening minimized, which may take several message
            // rounds.
            PumpUntil(() => !form.Visible);
            Assert.IsTrue(icon.Visible);

            // The private handler is called by reflection, since a tray double click cannot be
            // simulated through the control.
            typeof(MainForm).GetMethod("notifyIcon1_DoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { icon, EventArgs.Empty });
            Assert.IsTrue(form.Visible);
            Assert.AreEqual(FormWindowState.Normal, form.WindowState);
            Assert.IsFalse(icon.Visible);
        }

        [Test]
        public void RunAtStartupWritesAndRemovesTheRunKeyValue()
        {
            OpenForm(root);
            form.checkBoxRunStartup.Checked = true;
            Settings.getInstance().saveSettings();
            // The same key handle is read after the second save to see the value gone.
            RegistryKey run = Registry.CurrentUser.OpenSubKey(Constants.APP_REGKEY_STARTUP);
            Assert.AreEqual(Application.ExecutablePath, run.GetValue("WebServer"));

            form.checkBoxRunStartup.Checked = false;
            Settings.getInstance().saveSettings();
            Assert.IsNull(run.GetValue("WebServer"));
            run.Close();
        }

        [Test]
        public void StopAfterAFailedStartDoesNotThrow()
        {
            // As in a new process, the server has never started its thread.
            typeof(WebServer).GetField("INSTANCE", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // The port is taken first, so the server's start fails and its log must say the port
            // is in use.
            TcpListener taken = new TcpListener(IPAddress.Loopback, Constants.DEFAULT_SERVER_PORT);
            taken.Start();
            try
            {
                OpenForm(root);
                StringAssert.Contains("in use", form.richTextBoxLog.Text);
                // Stop must cope with a server whose thread was never started.
                Assert.DoesNotThrow(() => WebServer.getInstance().stop());
            }
            finally
            {
                // Released in finally so later tests can listen on the port even when an assert
                // fails.
                taken.Stop();
            }
        }
    }
}

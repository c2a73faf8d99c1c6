/*
 * Runs the server's window. The constructor hands this form to the logger, server and settings
 * singletons and restores saved settings, and loading the form presses Start so the server listens
 * at once. One button toggles start and stop through isStarted. Minimizing can move the window to
 * the tray icon, and closing stops the server, saves settings and ends the process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace WebServer
{
    public partial class MainForm : Form
    {
        private delegate void HideDelegate(object obj);
        /// <summary>
        /// True after a start click and false after a stop click; it picks which branch the next
        /// click runs.
        /// </summary>
        private Boolean isStarted = false;
        

        public MainForm()
        {
            InitializeComponent();
            buttonStart.ForeColor = Color.Green;
            Logger.getInstance().MainForm = this;
            WebServer.getInstance().MainForm = this;
            Settings.getInstance().MainForm = this;
            Settings.getInstance().restoreSettings();
            // Built here so the extension table exists before the first request needs it.
            MimeTypes.getInstance();
        }

        private void buttonStart_Click(object sender, EventArgs e)
        {
            if (!isStarted)
            {
                isStarted = !isStarted;
                // The root is read from the text box at each start, so an edited folder only takes
                // effect after a stop and a new start.
                WebServer.getInstance().ServerRoot = textBoxServerRoot.Text;
                WebServer.getInstance().start();
                buttonStart.Text = "Stop server";
                buttonStart.ForeColor = Color.Red;
            }
            else
            {
                isStarted = !isStarted;
                WebServer.getInstance().stop();
                buttonStart.Text = "Start server";
                buttonStart.ForeColor = Color.Green;
            }
        }


        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            WebServer.getInstance().stop();
            Settings.getInstance().saveSettings();
            // Environment.Exit ends the process even if the listening thread has not finished
            // within the join wait.
            Environment.Exit(0);
        }

        private void buttonBrowseRoot_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                // The trailing separator matters because WebServer joins the root directly to the
                // relative path, as "C:\site\" + "img\a.png".
                textBoxServerRoot.Text = fbd.SelectedPath + "\\";
            }
        }

        private void timerFunc(object obj)
        {
            // Called on a thread-pool timer thread, so it re-invokes itself on the UI thread
            // before touching the window.
            if (this.InvokeRequired)
            {
                HideDelegate del = new HideDelegate(timerFunc);
                this.Invoke(del, new object[] { null });
                return;
            }

            WindowState = FormWindowState.Minimized;
            if (checkBoxMinimizeTray.Checked)
            {
                Hide();
                this.notifyIcon1.Visible = true;
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Starts the server on every launch, using whatever root the text box holds by then.
            buttonStart.PerformClick();

            if (checkBoxStartMinimized.Checked)
            {
                // A one-shot timer that fires after 1 ms and never repeats, so the minimize runs
                // from outside Load, after Load has returned.
                System.Threading.Timer timer = new System.Threading.Timer(timerFunc, null, 1, Timeout.Infinite);
            }
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // Both user minimizes and timerFunc's minimize land here; with the tray option on,
            // only the tray icon remains.
            if (FormWindowState.Minimized == WindowState && checkBoxMinimizeTray.Checked)
            {
                Hide();
                this.notifyIcon1.Visible = true;
            }
        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            // Show comes before the state change so the hidden window reappears restored and in
            // front; the tray icon then hides until the next minimize.
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Activate();
            this.notifyIcon1.Visible = false;
        }

        private void buttonClearLog_Click(object sender, EventArgs e)
        {
            this.richTextBoxLog.Text = "";
            this.richTextBoxLog.Refresh();
        }

        private void buttonCopyLog_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.richTextBoxLog.Text);
        }
    }
}

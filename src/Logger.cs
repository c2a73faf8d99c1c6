/*
 * Appends timestamped lines to the main form's rich text log and can be called from any thread.
 * One shared instance holds the form reference, which must be set through MainForm before write
 * does anything. Calls made off the UI thread are passed to it through Invoke.
 */
using System;

namespace WebServer
{
    class Logger
    {
        delegate void LogWriterDelegate(String text);
        private static Logger INSTANCE;
        private MainForm mainForm;

        private Logger()
        {

        }

        public static Logger getInstance()
        {
            if (INSTANCE == null) {
                INSTANCE = new Logger();
            }
            return INSTANCE;
        }

        public MainForm MainForm
        {
            get { return mainForm; }
            set { mainForm = value; }
        }

        public void write(String text)
        {
            if (mainForm == null || mainForm.checkBoxDisableLog.Checked) {
                return;
            }

            if (mainForm.richTextBoxLog.InvokeRequired)
            {
                // Invoke blocks until the UI thread runs write again with the same text, where
                // InvokeRequired is false and the append happens.
                mainForm.Invoke(new LogWriterDelegate(write), new object[] { text });
                return;
            }

            // Once the log is longer than LOG_SIZE_MAX characters, its first LOG_SIZE_TRIM
            // characters are cut off so the control cannot grow without limit.
            if (mainForm.richTextBoxLog.Text.Length > Constants.LOG_SIZE_MAX)
            {
                mainForm.richTextBoxLog.Text = mainForm.richTextBoxLog.Text.Substring(Constants.LOG_SIZE_TRIM);
                mainForm.richTextBoxLog.Refresh();
            }

            // The prefix is day of month, hour and minute with no zero padding, for example
            // 5[9::7], and is followed directly by the text.
            String date = DateTime.Now.Day + "[" + DateTime.Now.Hour + "::" + DateTime.Now.Minute + "]";

            mainForm.richTextBoxLog.AppendText(date + text + '\n');

            // The log scrolls to the end only while the user is not in the box, so reading or
            // selecting there is not interrupted.
            if(!mainForm.richTextBoxLog.ContainsFocus)
            {
                 mainForm.richTextBoxLog.SelectionStart = mainForm.richTextBoxLog.Text.Length - 1;
                 mainForm.richTextBoxLog.ScrollToCaret();
            }

            mainForm.richTextBoxLog.Refresh();
        }

    }
}

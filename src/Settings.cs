/*
 * Loads and saves the main form's options under a per-user registry key. Each checkbox option is
 * stored as the presence or absence of a named value, and its content is never read back. The
 * server root is stored as a string. One shared instance holds the form reference, which must be
 * set before either method runs. saveSettings also adds or removes the program's entry under the
 * startup key.
 */
using Microsoft.Win32;

namespace WebServer
{
    class Settings
    {
        private static Settings INSTANCE;
        private MainForm mainForm;

        private Settings()
        {

        }

        public static Settings getInstance()
        {
            if (INSTANCE == null)
            {
                INSTANCE = new Settings();
            }
            return INSTANCE;
        }

        public MainForm MainForm
        {
            get { return mainForm; }
            set { mainForm = value; }
        }

        public void restoreSettings()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(Constants.APP_REGKEY, true);

            if (key == null)
            {
                // On first run the key is only created and nothing is read, so every control keeps
                // the state the form gave it.
                Registry.CurrentUser.CreateSubKey(Constants.APP_REGKEY).Close();
                return;
            }

            // Presence alone ticks the box, whatever the value holds. This method never unticks
            // these boxes; only minimize-to-tray is set both ways.
            if (key.GetValue(Constants.APP_REGKEY_SETTING_RUN_AT_STARTUP) != null)
            {
                mainForm.checkBoxRunStartup.Checked = true;
            }

            if (key.GetValue(Constants.APP_REGKEY_SETTING_START_MINIMIZED) != null)
            {
                mainForm.checkBoxStartMinimized.Checked = true;
            }

            // Ticked by default in the form, so a missing value has to untick it.
            mainForm.checkBoxMinimizeTray.Checked = key.GetValue(Constants.APP_REGKEY_SETTING_MINIMIZE_TO_TRAY) != null;

            if (key.GetValue(Constants.APP_REGKEY_SETTING_DISABLE_LOGS) != null)
            {
                mainForm.checkBoxDisableLog.Checked = true;
            }

            if (key.GetValue(Constants.APP_REGKEY_SETTING_ROOT) != null)
            {
                // If the stored value is not a string, the as cast yields null.
                mainForm.textBoxServerRoot.Text = key.GetValue(Constants.APP_REGKEY_SETTING_ROOT) as string;
            }
            key.Close();
        }

        public void saveSettings()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(Constants.APP_REGKEY, true);

            if (key == null)
            {
                key = Registry.CurrentUser.CreateSubKey(Constants.APP_REGKEY);
            }

            // CreateSubKey opens the key if it exists and creates it otherwise, so unlike the
            // program key it needs no null check.
            RegistryKey startupKey = Registry.CurrentUser.CreateSubKey(Constants.APP_REGKEY_STARTUP);

            if (mainForm.checkBoxRunStartup.Checked)
            {
                // Only presence of the value in the program's key is read back; the user's Run key
                // holds the path that is started at login.
                key.SetValue(Constants.APP_REGKEY_SETTING_RUN_AT_STARTUP, System.Windows.Forms.Application.ExecutablePath);
                startupKey.SetValue(System.Windows.Forms.Application.ProductName, System.Windows.Forms.Application.ExecutablePath);
            }
            else
            {
                // Passing false makes deleting an absent value do nothing instead of throwing, so
                // an unticked option can be saved any number of times.
                key.DeleteValue(Constants.APP_REGKEY_SETTING_RUN_AT_STARTUP, false);
                // The Run entry is named by ProductName, so removal only finds the entry written
                // under that same name.
                startupKey.DeleteValue(System.Windows.Forms.Application.ProductName, false);
            }
            startupKey.Close();

            if (mainForm.checkBoxStartMinimized.Checked)
            {
                key.SetValue(Constants.APP_REGKEY_SETTING_START_MINIMIZED, "1");
            }
            else
            {
                key.DeleteValue(Constants.APP_REGKEY_SETTING_START_MINIMIZED, false);
            }

            if (mainForm.checkBoxMinimizeTray.Checked)
            {
                key.SetValue(Constants.APP_REGKEY_SETTING_MINIMIZE_TO_TRAY, "1");
            }
            else
            {
                key.DeleteValue(Constants.APP_REGKEY_SETTING_MINIMIZE_TO_TRAY, false);
            }

            if (mainForm.checkBoxDisableLog.Checked)
            {
                key.SetValue(Constants.APP_REGKEY_SETTING_DISABLE_LOGS, "1");
            }
            else
            {
                key.DeleteValue(Constants.APP_REGKEY_SETTING_DISABLE_LOGS, false);
            }

            // The root is always written, even when empty, so the next restore shows exactly the
            // text last saved.
            key.SetValue(Constants.APP_REGKEY_SETTING_ROOT, mainForm.textBoxServerRoot.Text);
            key.Close();
        }
    }
}

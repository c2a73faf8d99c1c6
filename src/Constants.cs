/*
 * Holds the fixed values the server and its settings share: listening port, timing, log limits,
 * the default file and content type, and the registry key and value names settings use.
 */
using System;

namespace WebServer
{
    class Constants
    {
        public const short DEFAULT_SERVER_PORT = 80;
        /// <summary>
        /// Passed to Thread.Join in WebServer.stop, so it is a wait in milliseconds.
        /// </summary>
        public const short THREAD_WAIT_TIME = 1000;
        public const Int32 LOG_SIZE_MAX = 9830100;
        public const Int32 LOG_SIZE_TRIM = 9830100;
        public const string DEFAULT_FILE = "index.html";
        public const string DEFAULT_MIME_TYPE = "text/html";
        public const string APP_REGKEY = "SOFTWARE\\WebServerFLite";
        public const string APP_REGKEY_STARTUP = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run";
        public const string APP_REGKEY_SETTING_RUN_AT_STARTUP = "RunAtStartup";
        public const string APP_REGKEY_SETTING_START_MINIMIZED = "StartMinimized";
        public const string APP_REGKEY_SETTING_MINIMIZE_TO_TRAY = "MinimizeToTray";
        public const string APP_REGKEY_SETTING_DISABLE_LOGS = "DisableLogs";
        public const string APP_REGKEY_SETTING_ROOT = "ServerRoot";
    }
}

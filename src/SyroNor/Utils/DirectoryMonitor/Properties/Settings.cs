using System.Configuration;

namespace SyroNor.Utils.DirectoryMonitor.Properties
{
    /// <summary>
    /// The program's user settings, kept by the .NET settings store in the user's profile.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings) Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool AlwaysOnTop { get { return (bool) this["AlwaysOnTop"]; } set { this["AlwaysOnTop"] = value; } }

        [UserScopedSetting, DefaultSettingValue("24")]
        public int AutoUpdateHours { get { return (int) this["AutoUpdateHours"]; } set { this["AutoUpdateHours"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool BackupLogFile { get { return (bool) this["BackupLogFile"]; } set { this["BackupLogFile"] = value; } }

        [UserScopedSetting, DefaultSettingValue("2")]
        public int BalloonTimeoutSeconds { get { return (int) this["BalloonTimeoutSeconds"]; } set { this["BalloonTimeoutSeconds"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool CleanupLogFile { get { return (bool) this["CleanupLogFile"]; } set { this["CleanupLogFile"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ConfirmActions { get { return (bool) this["ConfirmActions"]; } set { this["ConfirmActions"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int DirectoryColumnWidth { get { return (int) this["DirectoryColumnWidth"]; } set { this["DirectoryColumnWidth"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int EventColumnWidth { get { return (int) this["EventColumnWidth"]; } set { this["EventColumnWidth"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int ExecuteColumnWidth { get { return (int) this["ExecuteColumnWidth"]; } set { this["ExecuteColumnWidth"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DirectorySettings { get { return (string) this["DirectorySettings"]; } set { this["DirectorySettings"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool DirectorySpecificLogFiles { get { return (bool) this["DirectorySpecificLogFiles"]; } set { this["DirectorySpecificLogFiles"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool FlashTrayIcon { get { return (bool) this["FlashTrayIcon"]; } set { this["FlashTrayIcon"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string GlobalExcludePatterns { get { return (string) this["GlobalExcludePatterns"]; } set { this["GlobalExcludePatterns"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string GlobalIncludePatterns { get { return (string) this["GlobalIncludePatterns"]; } set { this["GlobalIncludePatterns"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int Height { get { return (int) this["Height"]; } set { this["Height"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int Width { get { return (int) this["Width"]; } set { this["Width"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int X { get { return (int) this["X"]; } set { this["X"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int Y { get { return (int) this["Y"]; } set { this["Y"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LicenseEmail { get { return (string) this["LicenseEmail"]; } set { this["LicenseEmail"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LicenseKey { get { return (string) this["LicenseKey"]; } set { this["LicenseKey"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool LoadOnStartup { get { return (bool) this["LoadOnStartup"]; } set { this["LoadOnStartup"] = value; } }

        [UserScopedSetting, DefaultSettingValue("1000")]
        public int MaxLogSize { get { return (int) this["MaxLogSize"]; } set { this["MaxLogSize"] = value; } }

        [UserScopedSetting, DefaultSettingValue("180")]
        public int PollIntervalSeconds { get { return (int) this["PollIntervalSeconds"]; } set { this["PollIntervalSeconds"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool RunAsService { get { return (bool) this["RunAsService"]; } set { this["RunAsService"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool ShowToolTips { get { return (bool) this["ShowToolTips"]; } set { this["ShowToolTips"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int SplitDistance { get { return (int) this["SplitDistance"]; } set { this["SplitDistance"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool StartMinimized { get { return (bool) this["StartMinimized"]; } set { this["StartMinimized"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UpdateSettings { get { return (bool) this["UpdateSettings"]; } set { this["UpdateSettings"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool UseFullLinks { get { return (bool) this["UseFullLinks"]; } set { this["UseFullLinks"] = value; } }

        /// <summary>
        /// Where the update check reads the release information; it points at this machine.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("http://localhost:8765/release.xml")]
        public string UpdateServerUrl { get { return (string) this["UpdateServerUrl"]; } set { this["UpdateServerUrl"] = value; } }
    }
}

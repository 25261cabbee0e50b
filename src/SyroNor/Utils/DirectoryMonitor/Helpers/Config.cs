/*
 * Manages the application's persisted state: user settings in Settings.Default, a DataFiles folder
 * beside the executing assembly that holds the directory list and the log files, and the Windows
 * service that can run the monitor. The static constructor runs before any member is used, so the
 * paths exist and any pending settings upgrade is applied first. Directory items are stored as XML
 * text, both in the DirectorySettings setting and in DirectorySettings.xml, and SerializeItems and
 * ParseDirectoryItems convert between item lists and that text. Save methods copy values into
 * Settings.Default and end in SaveSettings, while getters read the values back and replace
 * out-of-range ones with defaults.
 */
#region

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using SyroNor.Utils.DirectoryMonitor.Core;
using SyroNor.Utils.DirectoryMonitor.Properties;
using Microsoft.Win32;

#endregion

namespace SyroNor.Utils.DirectoryMonitor.Helpers
{
    internal static class Config
    {
        public static readonly string AppDataDirectory;
        public static readonly string DirectorySettingsFile;
        public static readonly string BackupLogPath;
        public static readonly string ExceptionDumpPath;
        public static readonly string PreviousSessionLogPath;

        /// <summary>
        /// Runs once, on first use of the class. The upgrade block runs only while UpdateSettings
        /// is true and then clears it, so values from an earlier settings version are pulled in
        /// only once. In an interactive session it also moves DirectorySettings.xml out of the
        /// DirectoryMonitor.NET folder under roaming application data, but never over an existing
        /// file in DataFiles. The final Save persists the cleared flag, and an ArgumentException
        /// from it is logged instead of escaping the type initializer.
        /// </summary>
        static Config()
        {
            AppDataDirectory =
                Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "DataFiles");
            DirectorySettingsFile = Path.Combine(AppDataDirectory, "DirectorySettings.xml");
            BackupLogPath = Path.Combine(AppDataDirectory, "OutputLog.txt");
            PreviousSessionLogPath = Path.Combine(AppDataDirectory, "PreviousSessionLog.txt");
            ExceptionDumpPath = Path.Combine(AppDataDirectory, "OutputLog.old.txt");
            if (!Directory.Exists(AppDataDirectory))
            {
                Directory.CreateDirectory(AppDataDirectory);
            }
            if (Settings.Default.UpdateSettings)
            {
                Settings.Default.Upgrade();
                Settings.Default.UpdateSettings = false;
                if (Environment.UserInteractive)
                {
                    string oldSettingsPath = Path.Combine(Environment.GetFolderPath(
                                                              Environment.SpecialFolder.ApplicationData),
                                                          "DirectoryMonitor.NET");
                    string oldDirectoriesFilePath = Path.Combine(oldSettingsPath, "DirectorySettings.xml");
                    if (!File.Exists(DirectorySettingsFile) && File.Exists(oldDirectoriesFilePath))
                    {
                        File.Move(oldDirectoriesFilePath, DirectorySettingsFile);
                    }
                }
            }
            try
            {
                Settings.Default.Save();
            }
            catch (ArgumentException ex)
            {
                LogManager.GetLogger().ErrorException("Failed to save settings.", ex);
            }
        }

        /// <summary>
        /// Writes the items as an indented List&lt;DirectoryMonitorItem&gt; document with no XML
        /// declaration. ParseDirectoryItems relies on that, because it reads the items from the
        /// document's first node. If the serializer throws InvalidOperationException, the error is
        /// logged and whatever text already reached the builder is returned, which may be empty or
        /// incomplete.
        /// </summary>
        public static string SerializeItems(IEnumerable<DirectoryMonitorItem> dirs)
        {
            var settings = new StringBuilder();
            try
            {
                var serializer = new XmlSerializer(typeof (List<DirectoryMonitorItem>));
                using (var sw = new StringWriter(settings))
                {
                    using (var xw = XmlWriter.Create(sw, new XmlWriterSettings
                                                             {
                                                                 OmitXmlDeclaration = true,
                                                                 Indent = true,
                                                                 NewLineChars = Environment.NewLine,
                                                                 IndentChars = @"  "
                                                             }))
                    {
                        serializer.Serialize(xw, dirs);
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                LogManager.GetLogger().Error("Failed to serialize the directory items.", ex);
            }
            return settings.ToString();
        }

        /// <summary>
        /// Both null and an empty string throw ArgumentNullException. Because Path.Combine returns
        /// a rooted second argument unchanged, an absolute relativePath replaces AppDataDirectory.
        /// </summary>
        public static string GetAppDataPath(string relativePath)
        {
            if (string.IsNullOrEmpty(relativePath))
            {
                throw new ArgumentNullException("relativePath");
            }
            return Path.Combine(AppDataDirectory, relativePath);
        }

        /// <summary>
        /// Writes only while backup logging is enabled. Appending adds a line break after the text,
        /// while overwriting writes the text as is, and I/O or access errors are swallowed so they
        /// do not reach the caller. While backup logging is disabled, an existing file at filePath
        /// is deleted instead.
        /// </summary>
        public static void WriteLogFile(string filePath, string log, bool append)
        {
            if (IsBackupLogEnabled())
            {
                try
                {
                    if (append)
                    {
                        File.AppendAllText(filePath, log + Environment.NewLine);
                    }
                    else
                    {
                        File.WriteAllText(filePath, log);
                    }
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            else if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        /// <summary>
        /// The serialized list always goes into the DirectorySettings setting.
        /// DirectorySettingsFile is rewritten only when saveDirs is true, with write errors
        /// ignored, and the settings are persisted in both cases.
        /// </summary>
        public static void SaveDirectorySettings(bool saveDirs, IEnumerable<DirectoryMonitorItem> directories)
        {
            Settings.Default.DirectorySettings = SerializeItems(directories);
            if (saveDirs)
            {
                try
                {
                    File.WriteAllText(DirectorySettingsFile, SerializeItems(directories));
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            SaveSettings();
        }

        /// <summary>
        /// Stores the layout values unchanged and persists them; the getters below apply defaults
        /// and clamping when the values are read back.
        /// </summary>
        public static void SaveWindowLayout(Point position, Size size, int splitDistance,
                                            int directoryColumnWidth, int eventColumnWidth, int executeColumnWidth)
        {
            Settings.Default.SplitDistance = splitDistance;
            Settings.Default.X = position.X;
            Settings.Default.Y = position.Y;
            Settings.Default.Height = size.Height;
            Settings.Default.Width = size.Width;
            Settings.Default.DirectoryColumnWidth = directoryColumnWidth;
            Settings.Default.EventColumnWidth = eventColumnWidth;
            Settings.Default.ExecuteColumnWidth = executeColumnWidth;
            SaveSettings();
        }

        /// <summary>
        /// Copies every option into Settings.Default and persists them once at the end. Disabled
        /// balloon tips, update checks and automatic updates are stored as -1, and the Is methods
        /// below treat that as off because the converted millisecond value is not positive.
        /// </summary>
        public static void SaveOptions(bool startMinimized, bool loadOnStartup, bool alwaysOnTop,
                                       bool showBalloonTips, int balloonTipTimeout, bool checkForUpdates,
                                       int checkForUpdateFrequencyMinutes, bool updateAutomatically,
                                       int updateAutomaticallyFrequencyHours, bool backupLogFile, bool showToolTips,
                                       bool confirmActions, bool cleanupLogFile,
                                       string globalExcludePatterns, string globalIncludePatterns,
                                       bool directorySpecificLogFiles, bool useFullLinks, int maxLogSize,
                                       bool runAsService, bool flashTrayIconOnNotify)
        {
            Settings.Default.CleanupLogFile = cleanupLogFile;
            Settings.Default.BackupLogFile = backupLogFile;
            Settings.Default.ShowToolTips = showToolTips;
            Settings.Default.ConfirmActions = confirmActions;
            Settings.Default.GlobalExcludePatterns = globalExcludePatterns;
            Settings.Default.GlobalIncludePatterns = globalIncludePatterns;
            Settings.Default.StartMinimized = startMinimized;
            Settings.Default.LoadOnStartup = loadOnStartup;
            Settings.Default.AlwaysOnTop = alwaysOnTop;
            Settings.Default.DirectorySpecificLogFiles = directorySpecificLogFiles;
            Settings.Default.UseFullLinks = useFullLinks;
            Settings.Default.MaxLogSize = maxLogSize;
            // RunAsService is kept only when IsLicensed is true; otherwise false is stored,
            // whatever the caller passed.
            Settings.Default.RunAsService = IsLicensed() ? runAsService : false;
            Settings.Default.FlashTrayIcon = flashTrayIconOnNotify;
            if (showBalloonTips)
            {
                Settings.Default.BalloonTimeoutSeconds = balloonTipTimeout;
                LogManager.GetLogger().Info("User enabled balloon tips.");
                // The SoundSentry key is created when the current user does not have it yet.
                Registry.CurrentUser.CreateSubKey("Control Panel\\Accessibility\\SoundSentry").SetValue("WindowsEffect", 1);
            }
            else
            {
                Settings.Default.BalloonTimeoutSeconds = -1;
            }
            if (checkForUpdates)
            {
                Settings.Default.PollIntervalSeconds = checkForUpdateFrequencyMinutes;
            }
            else
            {
                Settings.Default.PollIntervalSeconds = -1;
            }
            if (updateAutomatically)
            {
                Settings.Default.AutoUpdateHours = updateAutomaticallyFrequencyHours;
            }
            else
            {
                Settings.Default.AutoUpdateHours = -1;
            }
            SaveSettings();
        }

        /// <summary>
        /// When the email is null or empty nothing is stored or saved, not even the key. Otherwise
        /// the email is lowercased with invariant rules and trimmed of surrounding spaces, and the
        /// key is stored exactly as given.
        /// </summary>
        public static void SaveLicense(string licenseEmail, string licenseKey)
        {
            if (!string.IsNullOrEmpty(licenseEmail))
            {
                Settings.Default.LicenseEmail = licenseEmail.ToLowerInvariant().Trim();
                Settings.Default.LicenseKey = licenseKey;
                SaveSettings();
            }
        }

        /// <summary>
        /// Reload drops unsaved in-memory changes and rereads the stored values. If
        /// DirectorySettings.xml exists, its items replace the DirectorySettings setting, parsed
        /// and then reserialized into SerializeItems' format; that change is not saved here.
        /// Argument and configuration errors are logged, and the method returns normally.
        /// </summary>
        public static void ReloadSettings()
        {
            try
            {
                Settings.Default.Reload();
                if (File.Exists(DirectorySettingsFile))
                {
                    Settings.Default.DirectorySettings =
                        SerializeItems(
                            ParseDirectoryItems(File.ReadAllText(DirectorySettingsFile)));
                }
            }
            catch (ArgumentException ex)
            {
                LogManager.GetLogger().ErrorException("Failed to save settings.", ex);
            }
            catch (ConfigurationErrorsException ex)
            {
                LogManager.GetLogger().ErrorException("A problem occurred while saving settings.", ex);
            }
        }

        /// <summary>
        /// The persist step shared by every Save method. I/O, argument and configuration errors are
        /// logged and not rethrown, so after a failed save the in-memory values stay changed but
        /// are not persisted.
        /// </summary>
        private static void SaveSettings()
        {
            try
            {
                Settings.Default.Save();
            }
            catch (IOException ex)
            {
                LogManager.GetLogger().ErrorException("Failed to save settings.", ex);
            }
            catch (ArgumentException ex)
            {
                LogManager.GetLogger().ErrorException("Failed to save settings.", ex);
            }
            catch (ConfigurationErrorsException ex)
            {
                LogManager.GetLogger().ErrorException("A problem occurred while saving settings.", ex);
            }
        }

        /// <summary>
        /// A stored width or height of zero or less is replaced by the matching part of
        /// originalSize, and that value is written back into Settings.Default without saving. For
        /// example, a stored Width of 0 with an original size of 800x600 gives a width of 800.
        /// </summary>
        public static Size GetWindowSize(Size originalSize)
        {
            if (Settings.Default.Width <= 0)
            {
                Settings.Default.Width = originalSize.Width;
            }
            if (Settings.Default.Height <= 0)
            {
                Settings.Default.Height = originalSize.Height;
            }
            return new Size(Settings.Default.Width, Settings.Default.Height);
        }

        /// <summary>
        /// Each negative coordinate is clamped to 0 on its own, so X -10 and Y 50 give (0, 50). The
        /// clamped point is not written back to the settings.
        /// </summary>
        public static Point GetWindowLocation(Point originalPosition)
        {
            var position = new Point(Settings.Default.X, Settings.Default.Y);
            if (position.X < 0)
            {
                position.X = 0;
            }
            if (position.Y < 0)
            {
                position.Y = 0;
            }
            return position;
        }

        public static int GetSplitDistance()
        {
            return Settings.Default.SplitDistance;
        }

        /// <summary>
        /// A width below 1 means no usable stored value, so this method returns 280; the event
        /// column falls back to 190 and the execute column to 150 in the same way.
        /// </summary>
        public static int GetDirectoryColumnWidth()
        {
            int directoryColumnWidth = Settings.Default.DirectoryColumnWidth;
            if (directoryColumnWidth >= 1)
            {
                return directoryColumnWidth;
            }
            return 280;
        }

        public static int GetEventColumnWidth()
        {
            int eventColumnWidth = Settings.Default.EventColumnWidth;
            if (eventColumnWidth >= 1)
            {
                return eventColumnWidth;
            }
            return 190;
        }

        public static int GetExecuteColumnWidth()
        {
            int executeColumnWidth = Settings.Default.ExecuteColumnWidth;
            if (executeColumnWidth >= 1)
            {
                return executeColumnWidth;
            }
            return 150;
        }

        /// <summary>
        /// Returns an empty string when backup logging is off or the log file does not exist.
        /// </summary>
        public static string ReadBackupLog()
        {
            if (IsBackupLogEnabled() && File.Exists(BackupLogPath))
            {
                return File.ReadAllText(BackupLogPath);
            }
            return string.Empty;
        }

        /// <summary>
        /// Turns text written by SerializeItems back into items, and returns an empty list for null
        /// or empty input. The document's first node must be the list's root element, and each of
        /// its child nodes is deserialized on its own as a DirectoryMonitorItem. At most three
        /// attempts are made: XML and deserialization errors end the loop at once, while
        /// configuration and missing-directory errors are logged and retried.
        /// </summary>
        public static IEnumerable<DirectoryMonitorItem> ParseDirectoryItems(string settings)
        {
            int retries = 0;
            var items = new List<DirectoryMonitorItem>();
            if (string.IsNullOrEmpty(settings))
            {
                return items;
            }
            while (retries < 3)
            {
                // Each attempt starts from an empty list, so items from an earlier failed attempt
                // are not kept. After the loop ends, the list holds whatever the last attempt
                // added before it failed.
                items.Clear();
                try
                {
                    var serializer = new XmlSerializer(typeof (DirectoryMonitorItem));
                    var document = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities that the
                    // text refers to.
                    document.XmlResolver = null;
                    document.LoadXml(settings);
                    foreach (XmlNode node in document.FirstChild.ChildNodes)
                    {
                        using (var sr = new StringReader(node.OuterXml))
                        {
                            items.Add((DirectoryMonitorItem) serializer.Deserialize(sr));
                        }
                    }
                    return items;
                }
                catch (XmlException)
                {
                    // Setting retries to 3 ends the loop, so malformed XML is not retried.
                    retries = 3;
                }
                catch (InvalidOperationException)
                {
                    retries = 3;
                }
                catch (ConfigurationErrorsException ex)
                {
                    LogManager.GetLogger().ErrorException("A problem occurred while deserializing directories.", ex);
                    // Logged and retried; three such failures in a row, counted 1, 2 and 3, end
                    // the loop.
                    retries++;
                }
                catch (DirectoryNotFoundException ex)
                {
                    LogManager.GetLogger().ErrorException("A problem occurred while deserializing directories.", ex);
                    retries++;
                }
            }
            return items;
        }

        /// <summary>
        /// Makes the installed service match IsRunAsService. If the service should run, it is
        /// installed and started when absent, looked up again and set to start automatically; only
        /// when start is true is it also resumed or started. Otherwise an installed service is
        /// stopped, disabled and uninstalled. Any failure sets RunAsService to false in memory,
        /// without saving, and is rethrown.
        /// </summary>
        public static void ApplyServiceSettings(bool start)
        {
            ServiceController controller = DirectoryMonitorService.FindService();
            try
            {
                if (IsRunAsService())
                {
                    if (controller == null)
                    {
                        ServiceInstaller.InstallAndStart();
                        // The lookup is repeated because the first one returned null before
                        // installation.
                        controller = DirectoryMonitorService.FindService();
                    }
                    IntegrityChecker.ChangeServiceStartType(controller, ServiceStartMode.Automatic);
                    if (start)
                    {
                        // A paused service must be resumed with Continue, and only a stopped one is
                        // started, because calling Start on a paused or running service throws.
                        if (controller.Status == ServiceControllerStatus.Paused)
                        {
                            controller.Continue();
                        }
                        else if (controller.Status == ServiceControllerStatus.Stopped)
                        {
                            controller.Start();
                        }
                    }
                }
                else if (controller != null)
                {
                    if (controller.Status != ServiceControllerStatus.Stopped)
                    {
                        controller.Stop();
                    }
                    IntegrityChecker.ChangeServiceStartType(controller, ServiceStartMode.Disabled);
                    ServiceInstaller.Uninstall();
                }
            }
            catch (Exception)
            {
                Settings.Default.RunAsService = false;
                throw;
            }
        }

        /// <summary>
        /// Prefers the DirectorySettings setting and reads DirectorySettings.xml only when that
        /// setting is empty. The file's items are then copied into the setting and persisted,
        /// without rewriting the file. It never returns null: with neither source, the result is an
        /// empty list.
        /// </summary>
        public static IEnumerable<DirectoryMonitorItem> LoadDirectoryItems()
        {
            IEnumerable<DirectoryMonitorItem> dirs = null;
            if (!string.IsNullOrEmpty(Settings.Default.DirectorySettings))
            {
                dirs = ParseDirectoryItems(Settings.Default.DirectorySettings);
            }
            else if (File.Exists(DirectorySettingsFile))
            {
                dirs = ParseDirectoryItems(File.ReadAllText(DirectorySettingsFile));
                SaveDirectorySettings(false, dirs);
            }
            return dirs ?? new List<DirectoryMonitorItem>();
        }

        /// <summary>
        /// The -1 stored by SaveOptions becomes -1000 ms, so balloon tips count as off; a stored 0
        /// is off as well.
        /// </summary>
        public static bool IsBalloonEnabled()
        {
            return GetBalloonTimeoutMs() > 0;
        }

        public static bool IsPollEnabled()
        {
            return GetPollIntervalMs() > 0;
        }

        /// <summary>
        /// True means disabled: this holds when AutoUpdateHours is 0 or negative, for example -1,
        /// which gives -3,600,000 ms.
        /// </summary>
        public static bool IsUpdateCheckDisabled()
        {
            return GetAutoUpdateIntervalMs() <= 0;
        }

        /// <summary>
        /// Converts the stored seconds to whole milliseconds, for example 5 to 5000. If reading the
        /// setting throws InvalidCastException, the 2-second default (2000 ms) is returned.
        /// </summary>
        public static int GetBalloonTimeoutMs()
        {
            try
            {
                TimeSpan ts = TimeSpan.FromSeconds(Settings.Default.BalloonTimeoutSeconds);
                return (int) ts.TotalMilliseconds;
            }
            catch (InvalidCastException)
            {
                return (int) TimeSpan.FromSeconds(2).TotalMilliseconds;
            }
        }

        /// <summary>
        /// Uses the same seconds-to-milliseconds conversion, with a fallback of 180 seconds, which
        /// is 180,000 ms.
        /// </summary>
        public static int GetPollIntervalMs()
        {
            try
            {
                TimeSpan ts = TimeSpan.FromSeconds(Settings.Default.PollIntervalSeconds);
                return (int) ts.TotalMilliseconds;
            }
            catch (InvalidCastException)
            {
                return (int) TimeSpan.FromSeconds(180).TotalMilliseconds;
            }
        }

        /// <summary>
        /// Converts hours to milliseconds, for example 24 to 86,400,000, which is also the
        /// fallback.
        /// </summary>
        public static int GetAutoUpdateIntervalMs()
        {
            try
            {
                TimeSpan ts = TimeSpan.FromHours(Settings.Default.AutoUpdateHours);
                return (int) ts.TotalMilliseconds;
            }
            catch (InvalidCastException)
            {
                return (int) TimeSpan.FromHours(24).TotalMilliseconds;
            }
        }

        public static bool IsCleanupLogEnabled()
        {
            return Settings.Default.CleanupLogFile;
        }

        public static bool IsBackupLogEnabled()
        {
            return Settings.Default.BackupLogFile;
        }

        public static bool IsToolTipsEnabled()
        {
            return Settings.Default.ShowToolTips;
        }

        public static bool IsConfirmActionsEnabled()
        {
            return Settings.Default.ConfirmActions;
        }

        /// <summary>
        /// Splits the trimmed pattern text on Environment.NewLine and drops empty entries, so the
        /// lines a, blank, b give [a, b]. Each line keeps its own spaces; lines are not trimmed one
        /// by one.
        /// </summary>
        public static IEnumerable<string> GetExcludePatterns()
        {
            return
                new List<string>(
                    GetExcludePatternsText().Trim().Split(new[] {Environment.NewLine},
                                                          StringSplitOptions.RemoveEmptyEntries));
        }

        public static IEnumerable<string> GetIncludePatterns()
        {
            return
                new List<string>(
                    GetIncludePatternsText().Trim().Split(new[] {Environment.NewLine},
                                                          StringSplitOptions.RemoveEmptyEntries));
        }

        public static string GetExcludePatternsText()
        {
            return Settings.Default.GlobalExcludePatterns.Trim();
        }

        public static string GetIncludePatternsText()
        {
            return Settings.Default.GlobalIncludePatterns.Trim();
        }

        public static bool IsStartMinimized()
        {
            return Settings.Default.StartMinimized;
        }

        public static bool IsLoadOnStartup()
        {
            return Settings.Default.LoadOnStartup;
        }

        public static bool IsAlwaysOnTop()
        {
            return Settings.Default.AlwaysOnTop;
        }

        /// <summary>
        /// Values below 1 fall back to 1000.
        /// </summary>
        public static int GetMaxLogSize()
        {
            int maxLogSize = Settings.Default.MaxLogSize;
            if (maxLogSize >= 1)
            {
                return Settings.Default.MaxLogSize;
            }
            return 1000;
        }

        public static bool IsDirectorySpecificLogFiles()
        {
            return Settings.Default.DirectorySpecificLogFiles;
        }

        public static string GetLicenseEmail()
        {
            return Settings.Default.LicenseEmail;
        }

        public static string GetLicenseKey()
        {
            return Settings.Default.LicenseKey;
        }

        public static bool IsUseFullLinks()
        {
            return Settings.Default.UseFullLinks;
        }

        /// <summary>
        /// Needs both the stored flag and a valid license, so a stored true reads as false when the
        /// application is unlicensed.
        /// </summary>
        public static bool IsRunAsService()
        {
            return (Settings.Default.RunAsService && IsLicensed());
        }

        internal static bool IsLicensed()
        {
            return LicenseValidator.IsRegistered(GetLicenseEmail(), GetLicenseKey());
        }

        /// <summary>
        /// True when an email is stored and the key equals a fixed resource string, ignoring case;
        /// IsLicensed is not checked.
        /// </summary>
        internal static bool IsFreeLicense()
        {
            return (!string.IsNullOrEmpty(GetLicenseEmail()) &&
                    StringResources.GetResourceString(-1661640749).Equals(GetLicenseKey(), StringComparison.OrdinalIgnoreCase));
        }

        internal static bool IsFlashTrayIconEnabled()
        {
            return Settings.Default.FlashTrayIcon;
        }
    }
}

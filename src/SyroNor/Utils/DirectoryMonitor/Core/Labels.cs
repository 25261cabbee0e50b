namespace SyroNor.Utils.DirectoryMonitor.Core
{
    /// <summary>
    /// The engine's own plain texts: log messages, the parts of an item's description, the
    /// command-line placeholders, the filter wildcards and the names in DirectorySettings.xml.
    /// </summary>
    internal static class Labels
    {
        // Log messages
        public const string ApplicationFileNotFoundMessage = "The file {0} was not found before the application could run.";
        public const string ApplicationSkippedFileInUse = "{0} waits for {1}, which is still in use ({2} tries).";
        public const string DirectoryNotAcessibleMessage = "The directory is not accessible.";
        public const string GetEventUserErrorMessage = "The user of the event could not be found.";
        public const string MonitorExecuteApplicationErrorMessage = "Running {0} for the {1} event of {2} failed.";
        public const string EventUserNotFound = "user not found";

        // Parts of ToString
        public const string AvailableState = "Available";
        public const string NotAvailableState = "Not available";
        public const string DetailsSeparator = " - ";
        public const string IncludeSubdirectories = "with subdirectories, ";
        public const string EventTypesCaption = "events: ";
        public const string BufferSize = " (buffer size: ";
        public const string NullBufferSize = "none";
        public const string EndBracket = ")";
        public const string OpenBracket = " (";
        public const string Space = " ";
        public const string Sound = " sound: ";

        // Command-line placeholders
        public const string PathPattern = "{path}";
        public const string OldPathPattern = "{oldpath}";
        public const string TypePattern = "{type}";
        public const string UsernamePattern = "{user}";
        public const string DefaultExecuteParameters = "{path}";

        // Filters: after Regex.Escape, "**" matches across folders and "*" within one name.
        public const string FilterWild = @"\*\*";
        public const string RegexWild = ".*";
        public const string FilterNonDelimitedWild = @"\*";
        public const string Match0PlusNonDelimiterContent = @"[^\\/]*";

        public const string LogExtension = ".log";
        public const string PathCleanupPattern = "${";

        // DirectorySettings.xml
        public const string DirectoryItemAttribute = "directory";
        public const string ExecuteItemAttribute = "execute";
        public const string ExecuteParametersItemAttribute = "executeparameters";
        public const string LogItemAttribute = "logfile";
        public const string Properties = "properties";
        public const string IncludeSubdirectoriesItemAttribute = "includesubdirectories";
        public const string IncludeEventUserItemAttribute = "includeeventuser";
        public const string ExecuteSilentItemAttribute = "executesilent";
        public const string ExecuteNoLogItemAttribute = "executenolog";
        public const string ExecuteDelayItemAttribute = "executedelay";
        public const string SoundFilePathItemAttribute = "soundfile";
        public const string SoundLoopItemAttribute = "soundloop";
        public const string EventTypes = "eventtypes";
        public const string IsCheckedForNewFilesItemAttribute = "newfiles";
        public const string IsCheckedForModificationsItemAttribute = "modifications";
        public const string IsCheckedForDeletionsItemAttribute = "deletions";
        public const string IsCheckedForRenamesItemAttribute = "renames";
        public const string ApplicationQueue = "applicationqueue";
        public const string Credentials = "credentials";
        public const string UsernameItemAttribute = "username";
        public const string PasswordItemAttribute = "password";
    }
}

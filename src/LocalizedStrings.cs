using System.Drawing;

/// <summary>
/// The main window's and dialogs' own plain texts, and placeholder images and icons.
/// </summary>
internal static class LocalizedStrings
{
	public const string TITLE_LOADING_STATUS = "Loading...";
	public const string APPLICATION_CAPTION = "Directory Monitor";
	public const string NOTIFICATION_APPNAME_CAPTION = "Directory Monitor";

	public const string STATUS_DIRECTORY_CHECK_TIMER_TICK = "Checking the directories...";
	public const string STATUS_NO_DIRECTORIES = "No directories are watched.";
	public const string STATUS_NON_EXISTENT_DIRECTORY_COUNT = "{0} watched directories do not exist.";
	public const string STATUS_SINGLE_DIRECTORY_COUNT = "Watching {0} directory ({1} not found).";
	public const string STATUS_MULTIPLE_DIRECTORY_COUNT = "Watching {0} directories ({1} not found).";

	public const string EVENT_TYPE_NEWFILES = "New files";
	public const string EVENT_TYPE_MODIFIED = "Modified files";
	public const string EVENT_TYPE_DELETED = "Deleted files";
	public const string EVENT_TYPE_RENAMED = "Renamed files";
	public const string EVENTDISPLAY_MODIFIED = "Modified";
	public const string EVENTDISPLAY_DELETED = "Deleted";
	public const string EVENTDISPLAY_RENAMED = "Renamed";

	public const string BALLOON_MESSAGE_NEWFILE = "New files in {0}:";
	public const string BALLOON_MESSAGE_MODIFIED = "Modified files in {0}:";
	public const string BALLOON_MESSAGE_DELETED = "Deleted files in {0}:";
	public const string BALLOON_MESSAGE_RENAMED = "Renamed files in {0}:";
	public const string BALLOON_HEADING_WATCH_PATH_BACK_IN_PLACE = "Directory available again";
	public const string BALLOON_HEADING_WATCH_PATH_BACK_IN_PLACE_MESSAGE = "{0} is available again and is watched.";

	public const string NOTIFICATION_CONFIRM_REMOVE_CAPTION = "Remove directory";
	public const string NOTIFICATION_CONFIRM_REMOVE_MESSAGE = "Stop watching {0}?";
	public const string NOTIFICATION_INVOP_CLOSE_DIALOGS_CAPTION = "Close all dialogs and restart the program?";
	public const string NOTIFICATION_INVOP_CLOSE_DIALOGS_QUESTION = "Directory Monitor";

	public const string LICENSE_CAPTION = "License";
	public const string LICENSE_CHANGED_MESSAGE = "The license has changed.";
	public const string LICENSE_REGISTERED_MESSAGE = "The program is registered.";

	public const string SAVE_LIST_CAPTION = "Export the directory list";
	public const string SAVE_LOG_FILE_CAPTION = "Save the log";

	public const string ERROR_ALPHA_AND_ABOUT_TO_EXPIRE_MESSAGE = "The free license expires in {0} days.";
	public const string ERROR_DISPLAY_LINES_MESSAGE = "The log could not be shown: {0}";
	public const string ERROR_GENERIC_MESSAGE = "An error occurred: {0}";
	public const string ERROR_LOG_ENTRIES_SLOW_CAPTION = "Slow log";
	public const string ERROR_LOG_ENTRIES_SLOW_MESSAGE = "Showing the log takes long.";
	public const string ERROR_LOG_ENTRIES_SLOW_HALT_CAPTION = "Log stopped";
	public const string ERROR_LOG_ENTRIES_SLOW_HALT_MESSAGE = "Only {0} of {1} log lines are shown.";
	public const string ERROR_NO_ADMIN_CLIPBOARD_USERNAME_MESSAGE = "Installing the service needs an administrator; your user name {0} is on the clipboard.";
	public const string ERROR_PROCESS_START_CAPTION = "Command failed";
	public const string ERROR_PROCESS_START_MESSAGE = "{0} could not be started: {1}";
	public const string ERROR_REPORT_QUESTION_MESSAGE = "An error occurred: {0}{1}Send an error report?";
	public const string ERROR_SOUND_PLAY_CAPTION = "Sound failed";
	public const string ERROR_SOUND_PLAY_MESSAGE = "{0} could not be played: {1}";
	public const string ERROR_THREAD_EXCEPTION_CAPTION = "Error";
	public const string ERROR_UNHANDLED_EXCEPTION_CAPTION = "Unhandled error";
	public const string ERROR_TOO_MANY_LOG_ENTRIES_CAPTION = "Log full";
	public const string ERROR_TOO_MANY_LOG_ENTRIES_MESSAGE = "The log keeps the newest {0} lines.";
	public const string ERROR_WARN_WIN32_EXCEPTION_MESSAGE = "The system refused the action for {0}.";
	public const string LOG_ENTRY_PATH_TOO_LONG_CRASH_MESSAGE = "The path is too long to log: {0}";

	public static readonly Bitmap imageAdd = Placeholder(Color.Transparent);
	public static readonly Bitmap imageEdit = Placeholder(Color.Transparent);
	public static readonly Bitmap imageRemove = Placeholder(Color.Transparent);
	public static readonly Bitmap imageStart = Placeholder(Color.Transparent);
	public static readonly Bitmap imageSave = Placeholder(Color.Transparent);
	public static readonly Bitmap imageCopy = Placeholder(Color.Transparent);
	public static readonly Bitmap imageClear = Placeholder(Color.Transparent);
	public static readonly Bitmap imageImport = Placeholder(Color.Transparent);
	public static readonly Bitmap imageExport = Placeholder(Color.Transparent);
	public static readonly Bitmap imageExit = Placeholder(Color.Transparent);
	public static readonly Bitmap imageOptions = Placeholder(Color.Transparent);
	public static readonly Bitmap imageOpen = Placeholder(Color.Transparent);
	public static readonly Bitmap imageLicense = Placeholder(Color.Transparent);
	public static readonly Bitmap imageAbout = Placeholder(Color.Transparent);
	public static readonly Bitmap imageWebsite = Placeholder(Color.Transparent);
	public static readonly Bitmap imageRefresh = Placeholder(Color.Transparent);
	public static readonly Bitmap iconWatching = Placeholder(Color.SeaGreen);
	public static readonly Bitmap iconNotWatching = Placeholder(Color.Gray);
	public static readonly Bitmap iconAnimated = Placeholder(Color.Orange);

	public static Image GetOkImage()
	{
		return Placeholder(Color.Transparent);
	}

	public static Image GetLicenseImage()
	{
		return imageLicense;
	}

	public static Image LicenseIcon()
	{
		return imageLicense;
	}

	public static string GetInvalidEmailMessage()
	{
		return "Enter a valid e-mail address.";
	}

	public static string DirectoryMonitorAdd()
	{
		return "Add a directory";
	}

	public static string DirectoryMonitorEdit()
	{
		return "Edit the directory";
	}

	public static string InvalidDirectoryMessageTitle()
	{
		return "Invalid directory";
	}

	public static string DirectoryEmptyMessage()
	{
		return "Enter the directory to watch.";
	}

	private static Bitmap Placeholder(Color color)
	{
		var bitmap = new Bitmap(16, 16);
		using (Graphics graphics = Graphics.FromImage(bitmap))
		{
			graphics.Clear(color);
		}
		return bitmap;
	}
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Media;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using SyroNor.Utils.DirectoryMonitor.Core;
using SyroNor.Utils.DirectoryMonitor.Helpers;
using Timer = System.Timers.Timer;

public sealed partial class MainForm : Form, EventDispatcher
{
	#region Member Fields

	private bool exitApplication;
	private bool formLoaded;
	private bool isSoundLooping;
	private bool canSave = true;
	private readonly ConfigSyncGate updateChecker;
	private readonly SynchronizedCollection<EventMessage> recentBalloonList = new SynchronizedCollection<EventMessage>();
	private readonly Timer animationTimer = new Timer(200.0);
	private static readonly Icon iconWatching = Icon.FromHandle(LocalizedStrings.iconWatching.GetHicon());
	private static readonly Icon iconNotWatching = Icon.FromHandle(LocalizedStrings.iconNotWatching.GetHicon());
	private static readonly Icon iconAnimated = Icon.FromHandle(LocalizedStrings.iconAnimated.GetHicon());

	private IContainer components;
	private TextBox txtNewWatchDirectory;
	private Label lblNewWatchDirectory;
	private Button btnBrowseToFolder;
	private NotifyIcon notify;
	private ContextMenuStrip menuContextTray;
	private ToolStripMenuItem menuContextTrayExit;
	private ListView lstDirectoryListing;
	private ImageList imageListStatus;
	private ColumnHeader colDirectory;
	private Button btnClearLog;
	private System.Windows.Forms.Timer checkDirectoriesTimer;
	private ContextMenuStrip menuContextList;
	private ToolStripMenuItem menuItemListRemove;
	private ToolStripMenuItem menuItemListOpen;
	private SplitContainer split;
	private Button btnAddWatch;
	private ToolStripMenuItem menuItemListAdd;
	private ToolStripMenuItem menuItemListExport;
	private SaveFileDialog dialogSaveFile;
	private ToolStripMenuItem menuItemListImport;
	private OpenFileDialog dialogOpenFile;
	private ToolStripMenuItem menuItemGridCopy;
	private BackgroundWorker backgroundWorkerCheckDirectory;
	private LogTextBox txtOutput;
	private ToolStripMenuItem menuContextTrayOpen;
	private ContextMenuStrip menuContextOutput;
	private ToolStripMenuItem menuItemOutputCopy;
	private ToolStripMenuItem menuItemOutputClear;
	private ToolStripMenuItem menuItemOutputSave;
	private ToolTip toolTip;
	private MenuStrip menuMain;
	private ToolStripMenuItem menuDirectories;
	private ToolStripMenuItem menuItemOptions;
	private ToolStripMenuItem menuItemAdd;
	private ToolStripMenuItem menuItemExport;
	private ToolStripMenuItem menuItemImport;
	private ToolStripMenuItem menuItemSaveLog;
	private ToolStripMenuItem menuItemCopyLog;
	private ToolStripMenuItem menuItemClearLog;
	private ToolStripMenuItem menuItemExit;
	private ToolStripMenuItem menuHelp;
	private ToolStripMenuItem menuItemAbout;
	private StatusStrip statusStrip;
	private ToolStripStatusLabel toolStripStatus;
	private ToolStripStatusLabel toolStripStatusSpacer;
	private ToolStripProgressBar toolStripProgress;
	private ToolStripMenuItem menuItemListStart;
	private ToolStripMenuItem menuItemListStop;
	private Panel panelMain;
	private ToolStripMenuItem menuItemListRefresh;
	private ToolStripMenuItem menuItemRefresh;
	private System.Windows.Forms.Timer timerShowRecentBalloons;
	private ColumnHeader colEventType;
	private ToolStripMenuItem menuItemListEdit;
	private ToolStripSeparator toolStripSeparator1;
	private ToolStripSeparator toolStripSeparator2;
	private ToolStripSeparator toolStripSeparator3;
	private ToolStripSeparator toolStripSeparator4;
	private ToolStripMenuItem menuItemEdit;
	private ToolStripMenuItem menuItemRemove;
	private ToolStripMenuItem menuItemOpen;
	private ToolStripMenuItem menuItemCopy;
	private ToolStripMenuItem menuLog;
	private ToolStripSeparator toolStripSeparator5;
	private ToolStripMenuItem menuFile;
	private ToolStripSeparator toolStripSeparator6;
	private ToolStripMenuItem menuItemWebsite;
	private ColumnHeader colExecute;
	private ToolStripMenuItem menuItemHelpOther;
	private ToolStripMenuItem shareToolStripMenuItem;

	#endregion

	#region Constructors

	public MainForm()
	{
		InitializeComponent();
		updateChecker = new ConfigSyncGate(SyroNor.Utils.DirectoryMonitor.Properties.Settings.Default.UpdateServerUrl);

		// we need to be able to catch exceptions from ListView events etc.
		Application.ThreadException += ApplicationThreadException;
		AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

		shareToolStripMenuItem.Visible = Config.IsFreeLicense() || !Config.IsLicensed();
		menuItemListStop.Enabled = false;
		menuItemListStart.Enabled = false;
		animationTimer.Elapsed += AnimationTimerOnElapsed;

		NotifyIconWatching(false);

		Text = string.Format(CultureInfo.CurrentCulture, StringResources.GetResourceString(-1661644302), Program.GetAssemblyTitle(), Application.ProductVersion, LocalizedStrings.TITLE_LOADING_STATUS);
		notify.Text = LocalizedStrings.TITLE_LOADING_STATUS;

		SetStartWithWindows(true);

		LogManager.GetLogger().Info(StringResources.GetResourceString(-1661644312), Application.ProductVersion, IntPtr.Size == 8 ? @"64" : @"32", Program.IsAdministrator() ? StringResources.GetResourceString(-1661644380) : string.Empty);
	}

	#endregion

	#region Event Wire-up

	public void PlayAlertSound(SoundPlayer sound, bool looping)
	{
		if (Config.IsLicensed())
		{
			StopSound();
			if ((sound != null) && File.Exists(sound.SoundLocation))
			{
				try
				{
					// Looping is used only when the form lacks focus; StopSound stops it when the
					// form is activated.
					if (looping && !Focused)
					{
						sound.PlayLooping();
						isSoundLooping = true;
					}
					else
					{
						sound.Play();
					}
				}
				catch (InvalidOperationException ex)
				{
					LogManager.GetLogger().WarnException(string.Format(StringResources.GetResourceString(-1661644715), sound.SoundLocation), ex);
					ShowNotification(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ERROR_SOUND_PLAY_MESSAGE, sound.SoundLocation, ex.Message), LocalizedStrings.ERROR_SOUND_PLAY_CAPTION, MessageSeverity.Warning, false);
				}
			}
		}
	}

	public void StartProcess(ProcessStartInfo startInfo, bool showWindow)
	{
		if (startInfo != null)
		{
			// This branch runs only when unlicensed, forcing a visible shell-launched window.
			if (showWindow && !Config.IsLicensed())
			{
				startInfo.CreateNoWindow = false;
				startInfo.UseShellExecute = true;
				startInfo.WindowStyle = ProcessWindowStyle.Normal;
			}

			try
			{
				Process.Start(startInfo);
			}
			catch (Exception ex)
			{
				LogManager.GetLogger().WarnException(string.Format(StringResources.GetResourceString(-1661644686), startInfo.FileName), ex);
				ShowNotification(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ERROR_PROCESS_START_MESSAGE, startInfo.FileName, ex.Message), LocalizedStrings.ERROR_PROCESS_START_CAPTION, MessageSeverity.Warning, false);
			}
		}
	}

	public bool LogEvent(EventMessage message, DirectoryMonitorItem item, bool showInTextBox)
	{
		try
		{
			var newMessage = message.ToString();
			// A message already present anywhere in the log box is skipped, so repeated identical
			// events are logged only once.
			if (!String.IsNullOrEmpty(newMessage) && (txtOutput.Text.IndexOf(newMessage, StringComparison.Ordinal) == -1))
			{
				// remove earlier log entries for the same path, if the user config says to
				if (Config.IsCleanupLogEnabled())
				{
					// For deletes and new files, earlier lines for the same path are dropped, so a
					// path that is recreated or removed keeps only its latest entry.
					if ((message.EventType == DirectoryMonitorTypes.Deleted) || (message.EventType == DirectoryMonitorTypes.NewFile))
					{
						var sb = new StringBuilder();
						foreach (var line in txtOutput.Lines)
						{
							if (!String.IsNullOrEmpty(line))
							{
								// Takes the text after the first ':' plus one more character as
								// the path, matching the line layout written below.
								var filename = line.Substring(line.IndexOf(@":", StringComparison.Ordinal) + 2).TrimStart();
								if (!filename.Equals(message.FullPath, StringComparison.OrdinalIgnoreCase))
								{
									sb.AppendLine(line);
								}
							}
						}
						txtOutput.Text = sb.ToString();
						RebuildOutput();
					}
				}

				if (showInTextBox && !item.ExecuteNoLog)
				{
					// The balloon timer is paused while writing so a tick cannot read the list
					// mid-update; it is restarted only when balloons are enabled.
					timerShowRecentBalloons.Stop();
					txtOutput.Enabled = false;

					// Make the event type bold and place at the beginning of each new message
					txtOutput.SelectionStart = txtOutput.Text.Length;
					txtOutput.SelectionFont = new Font(txtOutput.SelectionFont.FontFamily, txtOutput.SelectionFont.SizeInPoints, FontStyle.Bold);
					txtOutput.SelectedText = EnumDescriptor.GetDescription(message.EventType);
					txtOutput.SelectionFont = new Font(txtOutput.SelectionFont.FontFamily, txtOutput.SelectionFont.SizeInPoints, FontStyle.Regular);
					txtOutput.SelectedText = string.Format(CultureInfo.CurrentCulture, StringResources.GetResourceString(-1661644799), DateTime.Now.ToShortDateString(), DateTime.Now.ToLongTimeString());
					txtOutput.SelectedText = StringResources.GetResourceString(-1661644752);

					// Check if the link should be written as the full file path, or as the directory plus the filename.
					if (Config.IsUseFullLinks() && File.Exists(message.FullPath))
					{
						txtOutput.SetHyperLinkOut(message.FullPath);
					}
					else
					{
						// Without full links, the link is the parent folder with exactly one
						// trailing separator, and the file name follows as plain text.
						txtOutput.SetHyperLinkOut(Directory.GetParent(message.FullPath).FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
						txtOutput.SelectedText = string.Format(CultureInfo.CurrentCulture, StringResources.GetResourceString(-1661644741), message.FileName);
					}

					// Show the event user in the output textbox if such an option was specified
					if (!string.IsNullOrEmpty(message.User))
					{
						txtOutput.SelectedText = string.Format(CultureInfo.CurrentCulture, StringResources.GetResourceString(-1661644755), message.User);
					}
					txtOutput.SelectedText = Environment.NewLine;

					txtOutput.SelectionStart = txtOutput.Text.Length;
					// ScrollToCaret can throw a COMException on the rich text control; scrolling
					// is cosmetic, so the failure is ignored.
					try
					{
						txtOutput.ScrollToCaret();
					}
					catch (COMException)
					{
					}
					txtOutput.Enabled = true;

					// Write the directory log event detail to the file
					Config.WriteLogFile(Config.BackupLogPath, newMessage, true);
					if (Config.IsBalloonEnabled())
					{
						recentBalloonList.Add(message);
						timerShowRecentBalloons.Start();
					}
					else
					{
						recentBalloonList.Clear();
						if ((WindowState == FormWindowState.Minimized) || !Visible)
						{
							NotifyIconWatching(true);
						}
					}

					// if this item wants its own log file, then generate a log file name, save the settings and write the entry there
					if (Config.IsDirectorySpecificLogFiles())
					{
						// A per-directory log file name is generated and the settings are saved
						// before writing, so the name is persisted alongside the item.
						item.GenerateSpecificLogFileName(Config.AppDataDirectory);
						WriteToFile(false);
						Config.WriteLogFile(Config.GetAppDataPath(item.LogFileName), newMessage, true);
					}

					LogManager.GetLogger().Debug("Added New Log Item: {0}", message.FullPath);

					// Remove past entries if needed.
					if (txtOutput.Lines.Length > Config.GetMaxLogSize())
					{
						RebuildOutput();
					}

					return true;
				}
			}
		}
		catch (PathTooLongException ex)
		{
			DisplayErrorDialog(new ApplicationException(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.LOG_ENTRY_PATH_TOO_LONG_CRASH_MESSAGE, message.FullPath), ex), LocalizedStrings.APPLICATION_CAPTION, false);
			return false;
		}

		// Reached when nothing was shown. Returning ExecuteNoLog lets items that skip logging
		// still count as handled.
		return item.ExecuteNoLog;
	}

	#endregion

	#region Event-Dependent Methods

	private static string GetFriendlyName(DirectoryMonitorTypes dirMonType)
	{
		switch (dirMonType)
		{
			case DirectoryMonitorTypes.NewFile:
				return LocalizedStrings.EVENT_TYPE_NEWFILES;
			case DirectoryMonitorTypes.Modified:
				return LocalizedStrings.EVENT_TYPE_MODIFIED;
			case DirectoryMonitorTypes.Deleted:
				return LocalizedStrings.EVENT_TYPE_DELETED;
			case DirectoryMonitorTypes.Renamed:
				return LocalizedStrings.EVENT_TYPE_RENAMED;
			default:
				throw new InvalidOperationException();
		}
	}

	private static string GetFriendlyNameAsMessage(DirectoryMonitorTypes dirMonType, string dirPath)
	{
		switch (dirMonType)
		{
			case DirectoryMonitorTypes.NewFile:
				return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.BALLOON_MESSAGE_NEWFILE, dirPath);
			case DirectoryMonitorTypes.Modified:
				return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.BALLOON_MESSAGE_MODIFIED, dirPath);
			case DirectoryMonitorTypes.Deleted:
				return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.BALLOON_MESSAGE_DELETED, dirPath);
			case DirectoryMonitorTypes.Renamed:
				return string.Format(CultureInfo.CurrentCulture, LocalizedStrings.BALLOON_MESSAGE_RENAMED, dirPath);
			default:
				throw new InvalidOperationException();
		}
	}

	private static string GetFormattedDirMonEventType(DirectoryMonitorTypes dirMonType)
	{
		return dirMonType.ToString().Replace(DirectoryMonitorTypes.NewFile.ToString(), LocalizedStrings.EVENT_TYPE_NEWFILES)
			.Replace(DirectoryMonitorTypes.Modified.ToString(), LocalizedStrings.EVENTDISPLAY_MODIFIED)
			.Replace(DirectoryMonitorTypes.Deleted.ToString(), LocalizedStrings.EVENTDISPLAY_DELETED)
			.Replace(DirectoryMonitorTypes.Renamed.ToString(), LocalizedStrings.EVENTDISPLAY_RENAMED);
	}

	#endregion

	#region Startup Setup And Config File I/O

	/// <summary>
	/// Creates or removes the application shortcut in the user's startup folder, based on the user settings.
	/// </summary>
	private static void SetStartWithWindows(bool isFirstTime)
	{
		string shortcutPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Startup), Application.ProductName + @".lnk");

		if (Config.IsLoadOnStartup())
		{
			// create a shortcut and place it in the user's startup folder
			using (var shortcut = new StartupShortcutBuilder())
			{
				shortcut.Path = Application.ExecutablePath;
				shortcut.WorkingDirectory = Application.StartupPath;
				shortcut.Description = StringResources.GetResourceString(-1661644571) + Application.ProductName;
				shortcut.IconPath = Path.Combine(Application.StartupPath, @"FolderWatching.ico");
				shortcut.Save(shortcutPath);
			}
		}
		else
		{
			// get rid of the file in the user's startup folder, if it's there
			if (File.Exists(shortcutPath))
			{
				try
				{
					File.Delete(shortcutPath);
				}
				catch (IOException ex)
				{
					LogManager.GetLogger().WarnException(StringResources.GetResourceString(-1661644671), ex);
					if (isFirstTime)
					{
						// On the first call only, waits one second and retries the delete once;
						// the retry passes false, so it cannot recurse again.
						Thread.Sleep(1000);
						SetStartWithWindows(false);	// retry once, and only once.
					}
				}
			}
		}
	}

	/// <summary>
	/// Enables, or disables, the watching related timers according to the user settings.
	/// </summary>
	private void WatchSetup()
	{
		if (!Config.IsUpdateCheckDisabled())
		{
			if (updateChecker != null)
			{
				if (updateChecker.IsChecking())
				{
					updateChecker.StopChecking();

					// Pumps messages until the check loop has ended, so the checker is never
					// restarted while still running. This blocks if the loop never stops.
					while (updateChecker.IsChecking())
					{
						Application.DoEvents();
					}
				}

				updateChecker.StartChecking(true, false, TimeSpan.FromMilliseconds(Config.GetAutoUpdateIntervalMs()));
			}
		}
		else if ((updateChecker != null) && updateChecker.IsChecking())
		{
			updateChecker.StopChecking();
		}

		if (Config.IsPollEnabled())
		{
			checkDirectoriesTimer.Interval = Config.GetPollIntervalMs();
			checkDirectoriesTimer.Enabled = true;
		}
		else
		{
			checkDirectoriesTimer.Enabled = false;
		}

		if (Config.IsBalloonEnabled())
		{
			timerShowRecentBalloons.Interval = 4000;
			timerShowRecentBalloons.Enabled = true;
			return;
		}
		timerShowRecentBalloons.Enabled = false;
	}

	private void QuitApplication(bool restart)
	{
		exitApplication = true;
		Close();
		// On restart the form is closed and the command line is handed to the program, skipping
		// the service settings and Application.Exit.
		if (restart)
		{
			Program.HandleCommandLine(StringResources.GetResourceString(-1661644632));
			return;
		}

		try
		{
			Config.ApplyServiceSettings(true);
		}
		catch (Exception)
		{
		}
		Application.Exit();
	}

	/// <summary>
	/// Set the tray icon depending on whether there is something to notify about.
	/// The animation timer simply switches between the alert and animated icons.
	/// </summary>
	/// <param name="start">whether or not to show the alert</param>
	private void NotifyIconWatching(bool start)
	{
		try
		{
			if (!start)
			{
				animationTimer.Stop();
				notify.Icon = iconWatching;
			}
			else if (Config.IsFlashTrayIconEnabled())
			{
				animationTimer.Start();
			}
			else
			{
				notify.Icon = iconNotWatching;
			}
		}
		catch (ExternalException ex)
		{
			LogManager.GetLogger().WarnException(StringResources.GetResourceString(-1661643939), ex);
		}
	}

	/// <summary>
	/// Opens up the Options dialog
	/// </summary>
	private void ShowOptionsDialog()
	{
		TopMost = false;

		using (var optionsDialog = new SettingsDialog())
		{
			if (optionsDialog.ShowDialog() == DialogResult.OK)
			{
				toolTip.Active = Config.IsToolTipsEnabled();
				WatchSetup();
			}
		}

		try
		{
			if (Config.IsRunAsService() && (DirectoryMonitorService.FindService() == null))
			{
				string logonName = WindowsIdentity.GetCurrent().Name;
				Clipboard.SetDataObject(logonName, false, 10, 200);
				ShowNotification(String.Format(LocalizedStrings.ERROR_NO_ADMIN_CLIPBOARD_USERNAME_MESSAGE, logonName), LocalizedStrings.NOTIFICATION_APPNAME_CAPTION, MessageSeverity.Info, true);
			}

			Config.ApplyServiceSettings(false);
		}
		catch (Exception ex)
		{
			ProcessLogException(ex);
		}

		TopMost = Config.IsAlwaysOnTop();
	}

	private void ShowLicenseDialog()
	{
		TopMost = false;

		using (var licenseDialog = new SettingsForm())
		{
			if (licenseDialog.ShowDialog() == DialogResult.OK)
			{
				if (licenseDialog.HasChanges())
				{
					ShowNotification(LocalizedStrings.LICENSE_CHANGED_MESSAGE, LocalizedStrings.NOTIFICATION_APPNAME_CAPTION, MessageSeverity.Info, true);
				}
				else if (Config.IsLicensed())
				{
					ShowNotification(LocalizedStrings.LICENSE_REGISTERED_MESSAGE, LocalizedStrings.LICENSE_CAPTION, MessageSeverity.Info, true);
				}
			}
		}

		TopMost = Config.IsAlwaysOnTop();
	}

	/// <summary>
	/// Shows a message either as a tray balloon or as a message box.
	/// </summary>
	private DialogResult ShowNotification(string message, string caption, MessageSeverity severity, bool forceDialog)
	{
		bool useBalloon = Config.IsBalloonEnabled();
		// Questions always use a message box, because a balloon cannot return Yes or No.
		if (severity == MessageSeverity.Question)
		{
			useBalloon = false;
		}

		if (useBalloon && !forceDialog)
		{
			ToolTipIcon balloonIcon;
			switch (severity)
			{
				case MessageSeverity.Error:
					balloonIcon = ToolTipIcon.Error;
					break;
				case MessageSeverity.Info:
					balloonIcon = ToolTipIcon.Info;
					break;
				case MessageSeverity.Warning:
					balloonIcon = ToolTipIcon.Warning;
					break;
				default:
					balloonIcon = ToolTipIcon.None;
					break;
			}
			notify.ShowBalloonTip(Config.GetBalloonTimeoutMs(), caption, message, balloonIcon);
		}
		else
		{
			MessageBoxButtons buttons = MessageBoxButtons.OK;
			MessageBoxIcon boxIcon;
			switch (severity)
			{
				case MessageSeverity.Error:
					boxIcon = MessageBoxIcon.Error;
					break;
				case MessageSeverity.Info:
					boxIcon = MessageBoxIcon.Information;
					break;
				case MessageSeverity.Question:
					boxIcon = MessageBoxIcon.Question;
					buttons = MessageBoxButtons.YesNo;
					break;
				case MessageSeverity.Warning:
					boxIcon = MessageBoxIcon.Warning;
					break;
				default:
					buttons = MessageBoxButtons.OK;
					boxIcon = MessageBoxIcon.None;
					break;
			}

			return MessageBoxHelper.Show(this, message, caption, buttons, boxIcon, MessageBoxDefaultButton.Button1, 0);
		}

		// Balloons return None, so callers checking for Yes treat them as declined.
		return DialogResult.None;
	}

	/// <summary>
	/// Used to signal the process method to quit the application and write the log to the backup file
	/// </summary>
	private void ExitProgram(object sender, FormClosingEventArgs e)
	{
		// Only system shutdown, Task Manager, Application.Exit or an explicit quit really closes
		// the form. Any other close is cancelled and hides the form to the tray.
		if ((e.CloseReason == CloseReason.WindowsShutDown) || (e.CloseReason == CloseReason.TaskManagerClosing) || (e.CloseReason == CloseReason.ApplicationExitCall) || exitApplication)
		{
			if (updateChecker != null)
			{
				updateChecker.StopChecking();
			}

			SetStartWithWindows(true);
			// The backup log is saved on exit and read back by RestoreUserSettings at the next
			// start.
			Config.WriteLogFile(Config.BackupLogPath, txtOutput.Text.Replace("\t", Environment.NewLine), false);
			return;
		}

		e.Cancel = true;
		MinimizeToTray();
	}

	/// <summary>
	/// Tries to update the UI from the previous executions settings.
	/// </summary>
	private void RestoreUserSettings(object sender, EventArgs e)
	{
		// Layout saving stays off until loading ends, so restoring size and location does not
		// overwrite the stored values.
		formLoaded = false;
		TopMost = Config.IsAlwaysOnTop();

		// get the form location/size and column widths to mimic the users last settings
		Size = Config.GetWindowSize(Size);
		Location = Config.GetWindowLocation(Location);
		colDirectory.Width = Config.GetDirectoryColumnWidth();
		colEventType.Width = Config.GetEventColumnWidth();
		colExecute.Width = Config.GetExecuteColumnWidth();

		try
		{
			if (Config.GetSplitDistance() > 0)
			{
				split.SplitterDistance = Config.GetSplitDistance();
			}
		}
		catch (InvalidOperationException)
		{
			Size = new Size(640, 450);
			split.SplitterDistance = 145;
		}

		// grab all the previous directories that were being watched
		foreach (var item in Config.LoadDirectoryItems())
		{
			AddNewWatchItem(
				new DirectoryMonitorItem(this, item.DirectoryPath, item.EventTypes, item.ExecuteApplication, item.ExecuteApplicationParameters, item.IncludeSubdirectories, item.IncludeEventUser, false, item.LogFileName, item.ExecuteSilent, item.ExecuteNoLog, item.ExecuteDelay, item.SoundFilePath, item.LoopSound, item.Username, item.Password), false);
		}

		// Restore the persistent logging output, if any
		txtOutput.Text = Config.ReadBackupLog();
		if (txtOutput.Text.Length > 0)
		{
			RebuildOutput();
		}

		toolTip.Active = Config.IsToolTipsEnabled();
		WatchSetup();

		Text = string.Format(CultureInfo.CurrentCulture, StringResources.GetResourceString(-1661644004), Program.GetAssemblyTitle(), Application.ProductVersion, Program.IsAdministrator() ? StringResources.GetResourceString(-1661644380) : string.Empty);
		notify.Text = Program.GetAssemblyTitle();

		CheckDirectories(sender, e);

		formLoaded = true;

		if (Config.IsStartMinimized())
		{
			MinimizeToTray();
		}

		// if the license is about to expire, tell the user
		if (Config.IsFreeLicense())
		{
			short hoursLeft = 0;
			// hoursLeft converted to whole days for the message; 36 hours becomes
			// Convert.ToInt16(1.5), which rounds to 2.
			if (LicenseValidator.TryGetRemainingHours(Config.GetLicenseEmail(), out hoursLeft) && (hoursLeft > 0))
			{
				ShowNotification(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ERROR_ALPHA_AND_ABOUT_TO_EXPIRE_MESSAGE, Convert.ToInt16(TimeSpan.FromHours(hoursLeft).TotalDays)), LocalizedStrings.NOTIFICATION_APPNAME_CAPTION, MessageSeverity.Info, false);
			}
		}
	}

	private void WriteToFile(bool checkDirectories)
	{
		Config.SaveDirectorySettings(checkDirectories, GetCurrentDirectoriesFromViewGridList(false));
	}

	private void WriteSettingsToConfig()
	{
		// Ensures persistence of form/splitter/column settings.
		if (formLoaded)
		{
			Config.SaveWindowLayout(Location, Size, split.SplitterDistance, colDirectory.Width, colEventType.Width, colExecute.Width);
		}
	}

	private void MainForm_LocationChanged(object sender, EventArgs e)
	{
		WriteSettingsToConfig();
	}

	private void notify_BalloonTipClicked(object sender, EventArgs e)
	{
		OpenProgram();
	}

	private void CheckDirectories(object sender, EventArgs e)
	{
		if (!backgroundWorkerCheckDirectory.IsBusy)
		{
			if (lstDirectoryListing.Items.Count > 0)
			{
				LogManager.GetLogger().Trace("Validating the directories");

				// disable it to prevent overlapping
				checkDirectoriesTimer.Stop();

				// give the status bar some text to show activity
				toolStripStatus.Text += (toolStripStatus.Text.Length > 0 ? @" :: " : string.Empty) + LocalizedStrings.STATUS_DIRECTORY_CHECK_TIMER_TICK;

				// go through each one and probe them for existence
				foreach (ListViewItem listItem in lstDirectoryListing.Items)
				{
					if (listItem != null)
					{
						// Each directory is checked on the worker one at a time; the loop pumps
						// messages until it is free, because RunWorkerAsync throws while busy. A
						// clone is passed so the worker does not touch the live list item.
						backgroundWorkerCheckDirectory.RunWorkerAsync(listItem.Clone());

						while (backgroundWorkerCheckDirectory.IsBusy)
						{
							Application.DoEvents();
						}
					}
				}

				WriteToFile(true);

				if (Config.IsPollEnabled())
				{
					checkDirectoriesTimer.Start();
				}
			}
			UpdateStatusCount();
		}
	}

	#endregion

	#region Directory Check

	/// <summary>
	/// Worker callback to check for directory existence
	/// </summary>
	private void UpdateExistenceStatusOfAllWatchedDirectories(object sender, DoWorkEventArgs e)
	{
		var listItem = (ListViewItem) e.Argument;
		var item = (DirectoryMonitorItem) listItem.Tag;

		item.IsAvailable = false;
		if (Directory.Exists(listItem.Text))
		{
			item.IsAvailable = true;
			listItem.ImageIndex = 0;
		}
		else
		{
			item.IsAvailable = false;
			listItem.ImageIndex = 1;
		}
		e.Result = listItem;
	}

	/// <summary>
	/// Worker Finished. Updates the list item with the result.
	/// </summary>
	private void UpdateExistenceStatusOfAllWatchedDirectoriesFinished(object sender, RunWorkerCompletedEventArgs e)
	{
		if (e.Error != null)
		{
			ShowNotification(e.Error.Message, LocalizedStrings.APPLICATION_CAPTION, MessageSeverity.Error, false);
			return;
		}
		var wasSelected = false;
		var resultListItem = (ListViewItem) e.Result;

		lstDirectoryListing.SuspendLayout();

		for (int i = 0; i < lstDirectoryListing.Items.Count; i++)
		{
			if (lstDirectoryListing.Items[i].Text.Equals(resultListItem.Text, StringComparison.OrdinalIgnoreCase))
			{
				var isChangeBalloon = (lstDirectoryListing.Items[i].ImageIndex == 2);

				// only update icons if they changed
				if (lstDirectoryListing.Items[i].ImageIndex != resultListItem.ImageIndex)
				{
					// remember if this item was selected before or not
					wasSelected = lstDirectoryListing.Items[i].Selected;

					// Replaces the item instead of only changing ImageIndex, and restores its
					// selection afterwards. Index 2 marks items not checked for existence, so a
					// change from 2 to 0 raises no balloon.
					lstDirectoryListing.Items.RemoveAt(i);
					lstDirectoryListing.Items.Add(resultListItem);
					lstDirectoryListing.Items[i].Selected = wasSelected;

					if (!isChangeBalloon && (resultListItem.ImageIndex == 0) && Config.IsBalloonEnabled() && !IntegrityChecker.IsTampered() && !IntegrityChecker.IsExpired())
					{
						notify.ShowBalloonTip(Config.GetBalloonTimeoutMs(), LocalizedStrings.BALLOON_HEADING_WATCH_PATH_BACK_IN_PLACE, string.Format(CultureInfo.CurrentCulture, LocalizedStrings.BALLOON_HEADING_WATCH_PATH_BACK_IN_PLACE_MESSAGE, resultListItem.Text), ToolTipIcon.Info);
					}
				}
				// Setting i past the end ends the loop once the match is handled.
				i = lstDirectoryListing.Items.Count;	// exit the for loop
			}
		}
		lstDirectoryListing.ResumeLayout();
	}

	#endregion

	#region Watchlist Settings and Counting

	private void UpdateStatusCount()
	{
		int watchedDirectoryCount = 0;
		int nonexistentCount = 0;
		int invalidImageIndexCount = 0;
		foreach (ListViewItem item in lstDirectoryListing.Items)
		{
			if (item.ImageIndex == 0)
			{
				watchedDirectoryCount++;
			}
			else if (item.ImageIndex == 1)
			{
				nonexistentCount++;
			}
			else
			{
				invalidImageIndexCount++;
			}
		}
		// Any item with image 2, meaning unchecked, clears the status text instead of showing
		// counts.
		if (invalidImageIndexCount > 0)
		{
			toolStripStatus.Text = string.Empty;
			return;
		}
		if ((watchedDirectoryCount == 0) && (nonexistentCount > 0))
		{
			toolStripStatus.Text = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.STATUS_NON_EXISTENT_DIRECTORY_COUNT, nonexistentCount);
		}
		else if ((watchedDirectoryCount == 0) && (nonexistentCount == 0))
		{
			toolStripStatus.Text = LocalizedStrings.STATUS_NO_DIRECTORIES;
		}
		else
		{
			// The plural text is used only when more than one directory is watched; nonexistent
			// ones are passed as the second argument.
			toolStripStatus.Text = string.Format(CultureInfo.CurrentCulture, watchedDirectoryCount > 1 ? LocalizedStrings.STATUS_MULTIPLE_DIRECTORY_COUNT : LocalizedStrings.STATUS_SINGLE_DIRECTORY_COUNT, watchedDirectoryCount, nonexistentCount);
		}
	}

	/// <summary>
	/// Gets the current directories from view.
	/// </summary>
	/// <param name="clonedItems">if set to <c>true</c> the paths are upper-cased.</param>
	/// <returns></returns>
	private IEnumerable<DirectoryMonitorItem> GetCurrentDirectoriesFromViewGridList(bool clonedItems)
	{
		var list = new List<DirectoryMonitorItem>();
		foreach (ListViewItem item in lstDirectoryListing.Items)
		{
			var realItem = (DirectoryMonitorItem) item.Tag;
			if (clonedItems)
			{
				list.Add(
					new DirectoryMonitorItem(null, item.Text.ToUpperInvariant(), realItem.EventTypes,
						realItem.ExecuteApplication, realItem.ExecuteApplicationParameters,
						realItem.IncludeSubdirectories, realItem.IncludeEventUser, realItem.CheckExists,
						realItem.LogFileName, realItem.ExecuteSilent, realItem.ExecuteNoLog,
						realItem.ExecuteDelay, realItem.SoundFilePath, realItem.LoopSound, realItem.Username,
						realItem.Password));
			}
			else
			{
				list.Add(
					new DirectoryMonitorItem(null, item.Text, realItem.EventTypes, realItem.ExecuteApplication,
						realItem.ExecuteApplicationParameters, realItem.IncludeSubdirectories, realItem.IncludeEventUser,
						realItem.CheckExists, realItem.LogFileName, realItem.ExecuteSilent, realItem.ExecuteNoLog,
						realItem.ExecuteDelay, realItem.SoundFilePath, realItem.LoopSound, realItem.Username,
						realItem.Password));
			}
		}
		return list;
	}

	/// <summary>
	/// Adds a DirectoryMonitorItem to the view list, replacing an existing entry for the same path.
	/// </summary>
	private void AddNewWatchItem(DirectoryMonitorItem item, bool selectMe)
	{
		// parse the list to see if someone is attempting to add a duplicate
		foreach (ListViewItem listItem in lstDirectoryListing.Items)
		{
			if (listItem.Text.Equals(item.DirectoryPath, StringComparison.OrdinalIgnoreCase))
			{
				((DirectoryMonitorItem) lstDirectoryListing.Items[listItem.Index].Tag).IsAvailable = false;
				listItem.Remove();
				break;
			}
		}

		// now add the new item to the listview
		if (!string.IsNullOrEmpty(item.DirectoryPath))
		{
			var subItems = new[] { item.DirectoryPath, GetFormattedDirMonEventType(item.EventTypes), item.ExecuteApplication };
			// Image index: 2 when existence is not checked, 0 when available, 1 when missing.
			var listItem = new ListViewItem(subItems, !item.CheckExists ? 2 : (item.IsAvailable ? 0 : 1)) { Tag = item };
			lstDirectoryListing.SuspendLayout();
			lstDirectoryListing.Items.Add(listItem);
			if (selectMe)
			{
				listItem.Selected = true;
				listItem.EnsureVisible();
			}
			lstDirectoryListing.ResumeLayout();
			UpdateStatusCount();
		}
	}

	#endregion

	#region Sounds

	/// <summary>
	/// Stops any looping sounds.
	/// </summary>
	private void StopSound()
	{
		if (isSoundLooping)
		{
			foreach (ListViewItem listItem in lstDirectoryListing.Items)
			{
				var item = ((DirectoryMonitorItem) listItem.Tag);
				if (item.Sound != null)
				{
					item.Sound.Stop();
				}
			}
			isSoundLooping = false;
		}
	}

	private void SharedControlClickValidation(object sender, EventArgs e)
	{
		StopSound();
	}

	#endregion

	#region Startup, Shutdown, Application State Changers

	private void OpenProgram()
	{
		// formLoaded is cleared while the window state changes, so the resulting move and resize
		// events do not save a minimized layout.
		formLoaded = false;

		// Bring the Window into focus and pull it up from the tray
		ShowInTaskbar = true;
		Show();
		Activate();

		if (WindowState == FormWindowState.Minimized)
		{
			WindowState = FormWindowState.Normal;
			RebuildOutput();
		}

		formLoaded = true;

		NotifyIconWatching(false);
	}

	private void MinimizeToTray()
	{
		formLoaded = false;
		WindowState = FormWindowState.Minimized;

		// Make it disappear into the tray...
		ShowInTaskbar = false;
		Hide();

		formLoaded = true;
	}

	#endregion

	#region Menu Items and Button Handling

	private void notifyIcon_DoubleClick(object sender, EventArgs e)
	{
		OpenProgram();
	}

	private void menuItemExit_Click(object sender, EventArgs e)
	{
		QuitApplication(false);
	}

	private void menuItemClearTrace_Click(object sender, EventArgs e)
	{
		txtOutput.Clear();
		recentBalloonList.Clear();
		Config.WriteLogFile(Config.BackupLogPath, string.Empty, false);
		canSave = true;
	}

	private void toolStripButtonAddWatch_Click(object sender, EventArgs e)
	{
		if (txtNewWatchDirectory.Text.Trim().Length > 0)
		{
			AddNewWatchItem(new DirectoryMonitorItem(this, txtNewWatchDirectory.Text, DirectoryMonitorTypes.NewFile, string.Empty, string.Empty, true, false, true, string.Empty, false, false, 0, string.Empty, false, string.Empty, string.Empty), false);
		}
		else
		{
			menuItemAdd_Click(sender, e);
		}

		txtNewWatchDirectory.Text = string.Empty;	// clear it after adding
		WriteToFile(false);
	}

	private void toolStripButtonSaveLogEntries_Click(object sender, EventArgs e)
	{
		// Gets the file name and directory location to save the log contents to.
		dialogSaveFile.FileName = string.Format(CultureInfo.CurrentCulture, StringResources.GetResourceString(-1661643827), Program.GetAssemblyTitle().Replace(StringResources.GetResourceString(-1661645865), string.Empty), DateTime.Today.ToShortDateString().Replace(StringResources.GetResourceString(-1661643783), string.Empty).Replace(StringResources.GetResourceString(-1661643807), string.Empty).Replace(StringResources.GetResourceString(-1661645865), string.Empty));
		dialogSaveFile.Title = LocalizedStrings.SAVE_LOG_FILE_CAPTION;
		TopMost = false;

		if (dialogSaveFile.ShowDialog() == DialogResult.OK)
		{
			File.WriteAllText(dialogSaveFile.FileName, txtOutput.Text.Replace("\t", Environment.NewLine));
		}
		TopMost = Config.IsAlwaysOnTop();
	}

	private void menuItemListImport_Click(object sender, EventArgs e)
	{
		if (dialogOpenFile.ShowDialog() == DialogResult.OK)
		{
			foreach (var item in Config.ParseDirectoryItems(File.ReadAllText(dialogOpenFile.FileName)))
			{
				AddNewWatchItem(new DirectoryMonitorItem(this, item.DirectoryPath, item.EventTypes, item.ExecuteApplication, item.ExecuteApplicationParameters, item.IncludeSubdirectories, item.IncludeEventUser, false, item.LogFileName, item.ExecuteSilent, item.ExecuteNoLog, item.ExecuteDelay, item.SoundFilePath, item.LoopSound, item.Username, item.Password), false);
			}

			WriteToFile(false);

			// check the directories so we get the right icons
			CheckDirectories(sender, e);
		}
		TopMost = Config.IsAlwaysOnTop();
	}

	private void menuItemCopyOutput_Click(object sender, EventArgs e)
	{
		if (txtOutput.Text.Trim().Length > 0)
		{
			Clipboard.SetDataObject(txtOutput.Text.Replace("\t", Environment.NewLine), true, 10, 200);
		}
	}

	private void menuItemOutputClear_Click(object sender, EventArgs e)
	{
		btnClearLog.PerformClick();
	}

	private void txtOutput_LinkClicked(object sender, LinkClickedEventArgs e)
	{
		Process.Start(StringResources.GetResourceString(-1661643824), e.LinkText);
	}

	private void split_SplitterMoved(object sender, SplitterEventArgs e)
	{
		WriteSettingsToConfig();
	}

	private void lstDirectoryListing_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
	{
		WriteSettingsToConfig();
	}

	/// <summary>
	/// Rebuilds the whole log box from its own lines, so every caller must accept that current
	/// selection and formatting are discarded. The cap keeps the newest GetMaxLogSize()+1 lines;
	/// with a cap of 500 and 620 lines, the first 119 are skipped.
	/// </summary>
	private void RebuildOutput()
	{
		string[] linesAsStringArray = txtOutput.Lines;
		txtOutput.Clear();

		var linesDone = 0;
		var slowWarningShown = false;
		var rebuildTime = Stopwatch.StartNew();
		// The warning shows only once until the log is cleared, because canSave is reset only by
		// the clear command.
		if (linesAsStringArray.Length > (Config.GetMaxLogSize() + 1))
		{
			if (canSave)
			{
				ShowNotification(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ERROR_TOO_MANY_LOG_ENTRIES_MESSAGE, Config.GetMaxLogSize()), LocalizedStrings.ERROR_TOO_MANY_LOG_ENTRIES_CAPTION, MessageSeverity.Warning, false);
				canSave = false;
			}
			linesAsStringArray = linesAsStringArray.Skip(linesAsStringArray.Length - Config.GetMaxLogSize() - 1).ToArray();
		}
		try
		{
			foreach (var thisString in linesAsStringArray)
			{
				if (!string.IsNullOrEmpty(thisString))
				{
					// Only the last lines are formatted, since formatting is expensive
					if (linesAsStringArray.Length <= 80 || (linesAsStringArray.Length - linesDone <= 81))
					{
						// Parsing depends on the line layout written by LogEvent. A line missing
						// the expected separators throws here, and the catch below then empties
						// the whole box.
						string category = thisString.Substring(0, thisString.IndexOf(StringResources.GetResourceString(-1661645865), StringComparison.Ordinal) + 1);
						string filename = thisString.Substring(thisString.IndexOf(@":", StringComparison.Ordinal) + 2).TrimStart();
						string notification = thisString.Substring(thisString.IndexOf(@"]:\", StringComparison.Ordinal), thisString.IndexOf(@":", StringComparison.Ordinal) - thisString.IndexOf(@"]:\", StringComparison.Ordinal) + 1);

						// Write out the notification category with bold text
						txtOutput.SelectionFont = new Font(txtOutput.SelectionFont.FontFamily, txtOutput.SelectionFont.SizeInPoints, FontStyle.Bold);
						txtOutput.SelectedText = category;
						txtOutput.SelectionFont = new Font(txtOutput.SelectionFont.FontFamily, txtOutput.SelectionFont.SizeInPoints, FontStyle.Regular);
						txtOutput.SelectedText = notification + StringResources.GetResourceString(-1661644752);

						// Drops the four characters " [xx" ahead of the path when the user tag
						// precedes it.
						if (filename.StartsWith(@" [", StringComparison.Ordinal))
						{
							filename = filename.Remove(0, 4);
						}

						// Handle filepath vs just filename logic
						if (filename.IndexOf(@" (HKLM)", StringComparison.Ordinal) > -1)
						{
							string filepath = filename.Substring(0, filename.IndexOf(@" (HKLM)", StringComparison.Ordinal) - 1);
							if (Config.IsUseFullLinks() && File.Exists(filepath))
							{
								txtOutput.SetHyperLinkOut(filepath);
							}
							else
							{
								txtOutput.SetHyperLinkOut(Directory.GetParent(filepath).FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
								txtOutput.SelectedText = Path.GetFileName(filepath);
							}

							txtOutput.SelectedText = StringResources.GetResourceString(-1661645865) + filename.Substring(filename.IndexOf(@" (HKLM)", StringComparison.Ordinal));
						}
						else
						{
							if (Config.IsUseFullLinks() && File.Exists(filename))
							{
								txtOutput.SetHyperLinkOut(filename);
							}
							else
							{
								txtOutput.SetHyperLinkOut(Directory.GetParent(filename).FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
								txtOutput.SelectedText = Path.GetFileName(filename);
							}
						}
						txtOutput.SelectedText = Environment.NewLine;
					}
					else
					{
						txtOutput.AppendText(thisString + Environment.NewLine);
					}
				}

				linesDone++;

				// After 20 seconds the user is warned once; after 60 seconds the rebuild stops,
				// leaving only the lines written so far.
				if (rebuildTime.Elapsed.TotalSeconds > 20 && slowWarningShown == false)
				{
					slowWarningShown = true;
					ShowNotification(LocalizedStrings.ERROR_LOG_ENTRIES_SLOW_MESSAGE, LocalizedStrings.ERROR_LOG_ENTRIES_SLOW_CAPTION, MessageSeverity.Warning, false);
				}
				else if (rebuildTime.Elapsed.TotalSeconds > 60)
				{
					ShowNotification(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ERROR_LOG_ENTRIES_SLOW_HALT_MESSAGE, linesDone, linesAsStringArray.Length), LocalizedStrings.ERROR_LOG_ENTRIES_SLOW_HALT_CAPTION, MessageSeverity.Warning, false);
					break;
				}
			}
		}
		catch (Exception ex)
		{
			ShowNotification(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ERROR_DISPLAY_LINES_MESSAGE, ex.Message), LocalizedStrings.APPLICATION_CAPTION, MessageSeverity.Error, false);
			txtOutput.Clear();
		}
		rebuildTime.Stop();
		txtOutput.SelectionStart = txtOutput.Text.Length;
		try
		{
			txtOutput.ScrollToCaret();
		}
		catch (COMException)
		{
		}
		txtOutput.Enabled = true;
	}

	private void timerShowRecentBalloons_Tick(object sender, EventArgs e)
	{
		// Balloons are shown one batch per tick, so a burst of events becomes a few grouped
		// balloons rather than one per file.
		if ((recentBalloonList.Count > 0) && Config.IsBalloonEnabled() && !IntegrityChecker.IsTampered() && !IntegrityChecker.IsExpired())
		{
			lock (recentBalloonList.SyncRoot)
			{
				// Combine the leading events that share directory and event type into one balloon
				int itemsRemove = -1;
				string itemDirectoryPath = recentBalloonList[0].DirectoryPath;
				string itemEventTypeAsFriendlyName = GetFriendlyName(recentBalloonList[0].EventType);

				var sb = new StringBuilder();
				foreach (var item in recentBalloonList)
				{
					if (!item.DirectoryPath.Equals(itemDirectoryPath, StringComparison.OrdinalIgnoreCase) ||
						!GetFriendlyName(item.EventType).Equals(itemEventTypeAsFriendlyName, StringComparison.OrdinalIgnoreCase))
					{
						break;
					}

					// only append the heading the first time
					if (sb.Length == 0)
					{
						sb.AppendLine(GetFriendlyNameAsMessage(item.EventType, item.DirectoryPath));
					}
					else
					{
						sb.Append(Environment.NewLine);
					}
					sb.Append(StringResources.GetResourceString(-1661643985));
					sb.Append(item.FileName);
					itemsRemove++;
				}

				// delete the shown items in one clean sweep
				for (int counter = itemsRemove; counter >= 0; counter--)
				{
					recentBalloonList.RemoveAt(counter);
				}

				if (recentBalloonList.Count > 0)
				{
					// When messages are still waiting, the next tick is pushed back so the balloon
					// now shown is not replaced at once.
					if ((Config.GetBalloonTimeoutMs() * 1000) > 4000)
					{
						timerShowRecentBalloons.Interval = 8000;
					}
					else
					{
						timerShowRecentBalloons.Interval = 4000 + (Config.GetBalloonTimeoutMs() * 1000);
					}
				}
				else
				{
					timerShowRecentBalloons.Interval = 4000;
				}

				if ((WindowState == FormWindowState.Minimized) || !Visible)
				{
					NotifyIconWatching(true);
				}
				notify.ShowBalloonTip(Config.GetBalloonTimeoutMs(), itemEventTypeAsFriendlyName, sb.ToString(), ToolTipIcon.Info);
			}
		}
	}

	#endregion

	#region Directory List Handling

	private void lstDirectoryListing_SelectedIndexChanged(object sender, EventArgs e)
	{
		menuItemListRemove.Enabled = lstDirectoryListing.SelectedItems.Count != 0;
		menuItemListOpen.Enabled = (lstDirectoryListing.SelectedItems.Count != 0) && (lstDirectoryListing.SelectedItems[0].ImageIndex == 0);
		menuItemGridCopy.Enabled = lstDirectoryListing.SelectedItems.Count != 0;
		menuItemListEdit.Enabled = lstDirectoryListing.SelectedItems.Count != 0;
		menuItemRemove.Enabled = lstDirectoryListing.SelectedItems.Count != 0;
		menuItemOpen.Enabled = (lstDirectoryListing.SelectedItems.Count != 0) && (lstDirectoryListing.SelectedItems[0].ImageIndex == 0);
		menuItemCopy.Enabled = lstDirectoryListing.SelectedItems.Count != 0;
		menuItemEdit.Enabled = lstDirectoryListing.SelectedItems.Count != 0;
	}

	private void lstDirectoryListing_DoubleClick(object sender, EventArgs e)
	{
		if ((lstDirectoryListing.SelectedItems.Count != 0) && lstDirectoryListing.SelectedItems[0].ImageIndex == 0)
		{
			Process.Start(StringResources.GetResourceString(-1661643824), lstDirectoryListing.SelectedItems[0].Text);
		}
	}

	private void lstDirectoryListing_KeyUp(object sender, KeyEventArgs e)
	{
		if (e.Control && e.KeyCode == Keys.C)
		{
			menuItemGridCopy.PerformClick();
		}
		else if (e.KeyCode == Keys.Delete)
		{
			menuItemListRemove.PerformClick();
		}
		else if (e.KeyCode == Keys.Return)
		{
			menuItemListOpen.PerformClick();
		}
		else if (e.KeyCode == Keys.F5)
		{
			menuItemListRefresh.PerformClick();
		}
	}

	#endregion

	#region Input Fields

	private void txtNewWatchDirectory_KeyPress(object sender, KeyPressEventArgs e)
	{
		// Blocks wildcard and redirect characters that cannot appear in a directory path.
		e.Handled = e.KeyChar == '*' || e.KeyChar == '?' || e.KeyChar == '<' || e.KeyChar == '>' || e.KeyChar == '|';
	}

	private void toolStripButtonBrowseToFolder_Click(object sender, EventArgs e)
	{
		if (ShellVersionCheck.IsVistaOrLater())
		{
			using (var dlg = new FolderPickerDialog())
			{
				dlg.IsFolderPicker = true;
				dlg.EnsureFileExists = true;
				dlg.EnsurePathExists = true;
				dlg.AllowNonFileSystemItems = false;
				TopMost = false;

				if (dlg.ShowDialog() == DialogOutcome.Ok)
				{
					var targetPath = dlg.FileName;
					// Walks up to the nearest existing ancestor, in case the picker returns a path
					// that is not itself a directory.
					while (!Directory.Exists(targetPath))
					{
						targetPath = Directory.GetParent(targetPath).FullName;
					}
					AddNewWatchItem(new DirectoryMonitorItem(this, targetPath, DirectoryMonitorTypes.NewFile, string.Empty, string.Empty, true, false, true, string.Empty, false, false, 0, string.Empty, false, string.Empty, string.Empty), false);
					WriteToFile(false);
				}
				TopMost = Config.IsAlwaysOnTop();
			}
		}
		else
		{
			using (var folderBrowserDialog = new FolderBrowserDialog())
			{
				TopMost = false;
				if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
				{
					AddNewWatchItem(new DirectoryMonitorItem(this, folderBrowserDialog.SelectedPath, DirectoryMonitorTypes.NewFile, string.Empty, string.Empty, true, false, true, string.Empty, false, false, 0, string.Empty, false, string.Empty, string.Empty), false);
					WriteToFile(false);
				}
				TopMost = Config.IsAlwaysOnTop();
			}
		}
	}

	private void menuItemListAdd_Click(object sender, EventArgs e)
	{
		TopMost = false;
		using (var dialog = new MonitorItemEditor(null))
		{
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				AddNewWatchItem(dialog.GetItem(), false);
				WriteToFile(false);
			}
		}
		TopMost = Config.IsAlwaysOnTop();
	}

	private void menuItemEditWatchItem_Click(object sender, EventArgs e)
	{
		if (lstDirectoryListing.SelectedItems.Count != 0)
		{
			TopMost = false;
			using (var dialog = new MonitorItemEditor(lstDirectoryListing.SelectedItems[0].Tag as DirectoryMonitorItem))
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					lstDirectoryListing.SelectedItems[0].Remove();
					AddNewWatchItem(dialog.GetItem(), true);
					WriteToFile(false);
				}
			}
			TopMost = Config.IsAlwaysOnTop();
		}
	}

	private void menuItemRemoveWatchItem_Click(object sender, EventArgs e)
	{
		if (lstDirectoryListing.SelectedItems.Count != 0)
		{
			var confirmRemove = false;

			// YES_NO dialog, only if the user wants it
			if (Config.IsConfirmActionsEnabled())
			{
				if (ShowNotification(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.NOTIFICATION_CONFIRM_REMOVE_MESSAGE, lstDirectoryListing.SelectedItems[0].Text), LocalizedStrings.NOTIFICATION_CONFIRM_REMOVE_CAPTION, MessageSeverity.Question, false) == DialogResult.Yes)
				{
					confirmRemove = true;
				}
			}
			else
			{
				confirmRemove = true;
			}
			if (confirmRemove)
			{
				lstDirectoryListing.SuspendLayout();
				((DirectoryMonitorItem) lstDirectoryListing.Items[lstDirectoryListing.SelectedItems[0].Index].Tag).IsAvailable = false;
				lstDirectoryListing.SelectedItems[0].Remove();
				lstDirectoryListing.ResumeLayout();

				UpdateStatusCount();
				WriteToFile(false);
			}
		}
	}

	private void menuItemExecutePath_Click(object sender, EventArgs e)
	{
		if ((lstDirectoryListing.SelectedItems.Count != 0) && (lstDirectoryListing.SelectedItems[0].ImageIndex == 0))
		{
			Process.Start(StringResources.GetResourceString(-1661643824), lstDirectoryListing.SelectedItems[0].Text);
		}
	}

	private void menuItemGridCopy_Click(object sender, EventArgs e)
	{
		if ((lstDirectoryListing.SelectedItems.Count != 0) && (lstDirectoryListing.SelectedItems[0].Text.Trim().Length > 0))
		{
			Clipboard.SetDataObject(lstDirectoryListing.SelectedItems[0].Text, true, 10, 200);
		}
	}

	private void menuItemSaveAs_Click(object sender, EventArgs e)
	{
		// Gets the file name and directory location to save the directory list to.
		dialogSaveFile.FileName = string.Format(CultureInfo.CurrentCulture, StringResources.GetResourceString(-1661643799), Program.GetAssemblyTitle().Replace(StringResources.GetResourceString(-1661645865), string.Empty));
		dialogSaveFile.Title = LocalizedStrings.SAVE_LIST_CAPTION;

		if (dialogSaveFile.ShowDialog() == DialogResult.OK)
		{
			File.WriteAllText(dialogSaveFile.FileName, Config.SerializeItems(GetCurrentDirectoriesFromViewGridList(false)));
		}
		TopMost = Config.IsAlwaysOnTop();
	}

	private void menuItemAdd_Click(object sender, EventArgs e)
	{
		menuItemListAdd.PerformClick();
	}

	private void menuItemOpen_Click(object sender, EventArgs e)
	{
		menuItemListOpen.PerformClick();
	}

	private void menuItemRefresh_Click(object sender, EventArgs e)
	{
		menuItemListRefresh.PerformClick();
	}

	private void menuItemExport_Click(object sender, EventArgs e)
	{
		menuItemListExport.PerformClick();
	}

	private void menuItemSaveLog_Click(object sender, EventArgs e)
	{
		menuItemOutputSave.PerformClick();
	}

	private void menuItemClearLog_Click(object sender, EventArgs e)
	{
		btnClearLog.PerformClick();
	}

	private void menuItemListStop_Click(object sender, EventArgs e)
	{
		menuItemListStart.PerformClick();
	}

	#endregion

	#region Exception Handling

	private void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
	{
		DisplayErrorDialog((Exception) e.ExceptionObject, LocalizedStrings.ERROR_UNHANDLED_EXCEPTION_CAPTION, e.IsTerminating);
	}

	private void ApplicationThreadException(object sender, ThreadExceptionEventArgs e)
	{
		DisplayErrorDialog(e.Exception, LocalizedStrings.ERROR_THREAD_EXCEPTION_CAPTION, false);
	}

	/// <summary>
	/// Handles an exception by logging it and, depending on its type, informing the user.
	/// </summary>
	/// <param name="ex">exception</param>
	private void ProcessLogException(Exception ex)
	{
		if (ex is ArgumentOutOfRangeException)
		{
			LogManager.GetLogger().WarnException(StringResources.GetResourceString(-1661643899), ex);
			return;
		}

		if (ex is InvalidOperationException)
		{
			LogManager.GetLogger().WarnException(StringResources.GetResourceString(-1661644198), ex);

			// Offers a restart only when the wrapped cause is a Win32Exception.
			if ((ex.InnerException is Win32Exception) && (ShowNotification(LocalizedStrings.NOTIFICATION_INVOP_CLOSE_DIALOGS_CAPTION, LocalizedStrings.NOTIFICATION_INVOP_CLOSE_DIALOGS_QUESTION, MessageSeverity.Question, false) == DialogResult.Yes))
			{
				QuitApplication(true);
			}
		}
		else if (ex is Win32Exception)
		{
			LogManager.GetLogger().WarnException(StringResources.GetResourceString(-1661644263), ex);

			Clipboard.SetDataObject(WindowsIdentity.GetCurrent().Name, false, 10, 200);
			ShowNotification(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ERROR_WARN_WIN32_EXCEPTION_MESSAGE, WindowsIdentity.GetCurrent().Name), LocalizedStrings.NOTIFICATION_INVOP_CLOSE_DIALOGS_QUESTION, MessageSeverity.Warning, false);
		}
		else if (ex is UnauthorizedAccessException)
		{
			LogManager.GetLogger().ErrorException(StringResources.GetResourceString(-1661644073), ex);
			if (ShowNotification(LocalizedStrings.NOTIFICATION_INVOP_CLOSE_DIALOGS_CAPTION, LocalizedStrings.NOTIFICATION_INVOP_CLOSE_DIALOGS_QUESTION, MessageSeverity.Question, false) == DialogResult.Yes)
			{
				QuitApplication(true);
			}
		}
		else
		{
			LogManager.GetLogger().ErrorException(StringResources.GetResourceString(-1661644054), ex);
			ShowNotification(string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ERROR_GENERIC_MESSAGE, ex.Message), LocalizedStrings.NOTIFICATION_INVOP_CLOSE_DIALOGS_QUESTION, MessageSeverity.Error, false);
		}
	}

	/// <summary>
	/// Logs the exception, writes an error report file and offers to send it.
	/// </summary>
	/// <param name="ex">exception</param>
	/// <param name="caption">caption of the message</param>
	/// <param name="isTerminating">whether the runtime is terminating</param>
	private void DisplayErrorDialog(Exception ex, string caption, bool isTerminating)
	{
		if (isTerminating)
		{
			LogManager.GetLogger().FatalException(caption, ex);
		}
		else
		{
			LogManager.GetLogger().ErrorException(caption, ex);
		}

		var sb = new StringBuilder();
		foreach (ListViewItem listItem in lstDirectoryListing.Items)
		{
			sb.AppendLine(listItem.Tag.ToString());
		}

		string exceptionMessageDump = string.Format(CultureInfo.CurrentCulture, StringResources.GetResourceString(-1661644107),
			Environment.NewLine,
			Environment.OSVersion.VersionString,
			caption,
			ex.ToString(),
			lstDirectoryListing.Items.Count,
			sb.ToString().Trim(),
			txtOutput.Text.Replace("\t", Environment.NewLine),
			IntPtr.Size == 8 ? @"x64" : @"x86");

		// The report is written to disk before asking, so it survives even if the user declines to
		// send it.
		File.WriteAllText(Config.ExceptionDumpPath, exceptionMessageDump);

		if (MessageBoxHelper.Show(this, string.Format(CultureInfo.CurrentCulture, LocalizedStrings.ERROR_REPORT_QUESTION_MESSAGE, ex.Message, Environment.NewLine), caption, MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0) == DialogResult.Yes)
		{
			string subjectTag = StringResources.GetResourceString(-1661643304);
			using (var report = new ErrorReportSender(Text + string.Format(CultureInfo.InvariantCulture, StringResources.GetResourceString(-1661643319), subjectTag), exceptionMessageDump))
			{
				report.GetRecipients().AddAddress(StringResources.GetResourceString(-1661643293));
				report.GetRecipients().AddAddress(StringResources.GetResourceString(-1661643388));
				if (File.Exists(Config.PreviousSessionLogPath))
				{
					report.GetAttachments().Add(Config.PreviousSessionLogPath);
				}
				if (File.Exists(Config.DirectorySettingsFile))
				{
					report.GetAttachments().Add(Config.DirectorySettingsFile);
				}
				if (File.Exists(Config.BackupLogPath))
				{
					report.GetAttachments().Add(Config.BackupLogPath);
				}
				report.Send();
			}
		}
	}

	private void AnimationTimerOnElapsed(object sender, ElapsedEventArgs e)
	{
		// Runs on a System.Timers thread every 200 ms, switching between the two alert icons.
		notify.Icon = notify.Icon == iconNotWatching ? iconAnimated : iconNotWatching;
	}

	#endregion

	#region Designer

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			if (notify != null)
			{
				notify.Dispose();
			}
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		components = new Container();
		var resources = new ComponentResourceManager(typeof(MainForm));
		txtNewWatchDirectory = new TextBox();
		lblNewWatchDirectory = new Label();
		btnBrowseToFolder = new Button();
		notify = new NotifyIcon(components);
		menuContextTray = new ContextMenuStrip(components);
		menuContextTrayOpen = new ToolStripMenuItem();
		toolStripSeparator1 = new ToolStripSeparator();
		menuItemListStart = new ToolStripMenuItem();
		toolStripSeparator2 = new ToolStripSeparator();
		menuContextTrayExit = new ToolStripMenuItem();
		lstDirectoryListing = new ListView();
		colDirectory = new ColumnHeader();
		colEventType = new ColumnHeader();
		colExecute = new ColumnHeader();
		menuContextList = new ContextMenuStrip(components);
		menuItemListAdd = new ToolStripMenuItem();
		menuItemListEdit = new ToolStripMenuItem();
		menuItemListRemove = new ToolStripMenuItem();
		menuItemListOpen = new ToolStripMenuItem();
		menuItemGridCopy = new ToolStripMenuItem();
		toolStripSeparator3 = new ToolStripSeparator();
		menuItemListRefresh = new ToolStripMenuItem();
		menuItemListImport = new ToolStripMenuItem();
		menuItemListExport = new ToolStripMenuItem();
		imageListStatus = new ImageList(components);
		checkDirectoriesTimer = new System.Windows.Forms.Timer(components);
		split = new SplitContainer();
		txtOutput = new LogTextBox();
		menuContextOutput = new ContextMenuStrip(components);
		menuItemOutputSave = new ToolStripMenuItem();
		menuItemOutputCopy = new ToolStripMenuItem();
		menuItemOutputClear = new ToolStripMenuItem();
		dialogSaveFile = new SaveFileDialog();
		dialogOpenFile = new OpenFileDialog();
		backgroundWorkerCheckDirectory = new BackgroundWorker();
		toolTip = new ToolTip(components);
		statusStrip = new StatusStrip();
		toolStripStatusSpacer = new ToolStripStatusLabel();
		toolStripProgress = new ToolStripProgressBar();
		toolStripStatus = new ToolStripStatusLabel();
		btnAddWatch = new Button();
		btnClearLog = new Button();
		menuMain = new MenuStrip();
		menuFile = new ToolStripMenuItem();
		menuItemOptions = new ToolStripMenuItem();
		shareToolStripMenuItem = new ToolStripMenuItem();
		toolStripSeparator6 = new ToolStripSeparator();
		menuItemExit = new ToolStripMenuItem();
		menuDirectories = new ToolStripMenuItem();
		menuItemAdd = new ToolStripMenuItem();
		menuItemEdit = new ToolStripMenuItem();
		menuItemRemove = new ToolStripMenuItem();
		menuItemOpen = new ToolStripMenuItem();
		menuItemCopy = new ToolStripMenuItem();
		toolStripSeparator4 = new ToolStripSeparator();
		menuItemRefresh = new ToolStripMenuItem();
		menuItemImport = new ToolStripMenuItem();
		menuItemExport = new ToolStripMenuItem();
		menuLog = new ToolStripMenuItem();
		menuItemSaveLog = new ToolStripMenuItem();
		menuItemCopyLog = new ToolStripMenuItem();
		menuItemClearLog = new ToolStripMenuItem();
		menuHelp = new ToolStripMenuItem();
		menuItemListStop = new ToolStripMenuItem();
		toolStripSeparator5 = new ToolStripSeparator();
		menuItemWebsite = new ToolStripMenuItem();
		menuItemAbout = new ToolStripMenuItem();
		menuItemHelpOther = new ToolStripMenuItem();
		panelMain = new Panel();
		timerShowRecentBalloons = new System.Windows.Forms.Timer(components);
		menuContextTray.SuspendLayout();
		menuContextList.SuspendLayout();
		split.Panel1.SuspendLayout();
		split.Panel2.SuspendLayout();
		split.SuspendLayout();
		menuContextOutput.SuspendLayout();
		statusStrip.SuspendLayout();
		menuMain.SuspendLayout();
		panelMain.SuspendLayout();
		SuspendLayout();

		// txtNewWatchDirectory
		resources.ApplyResources(txtNewWatchDirectory, StringResources.GetResourceString(-1661643329));
		txtNewWatchDirectory.AutoCompleteMode = AutoCompleteMode.Suggest;
		txtNewWatchDirectory.AutoCompleteSource = AutoCompleteSource.FileSystemDirectories;
		txtNewWatchDirectory.Name = StringResources.GetResourceString(-1661643329);
		toolTip.SetToolTip(txtNewWatchDirectory, resources.GetString(StringResources.GetResourceString(-1661643351)));
		txtNewWatchDirectory.KeyPress += txtNewWatchDirectory_KeyPress;

		// lblNewWatchDirectory
		resources.ApplyResources(lblNewWatchDirectory, StringResources.GetResourceString(-1661643709));
		lblNewWatchDirectory.Name = StringResources.GetResourceString(-1661643709);

		// btnBrowseToFolder
		resources.ApplyResources(btnBrowseToFolder, StringResources.GetResourceString(-1661643650));
		btnBrowseToFolder.Name = StringResources.GetResourceString(-1661643650);
		toolTip.SetToolTip(btnBrowseToFolder, resources.GetString(StringResources.GetResourceString(-1661643669)));
		btnBrowseToFolder.UseVisualStyleBackColor = true;
		btnBrowseToFolder.Click += toolStripButtonBrowseToFolder_Click;

		// notify
		notify.ContextMenuStrip = menuContextTray;
		resources.ApplyResources(notify, StringResources.GetResourceString(-1661643764));
		notify.BalloonTipClicked += notify_BalloonTipClicked;
		notify.DoubleClick += notifyIcon_DoubleClick;

		// menuContextTray
		menuContextTray.Items.AddRange(new ToolStripItem[] { menuContextTrayOpen, toolStripSeparator1, menuItemListStart, toolStripSeparator2, menuContextTrayExit });
		menuContextTray.Name = StringResources.GetResourceString(-1661643713);
		menuContextTray.RenderMode = ToolStripRenderMode.System;
		resources.ApplyResources(menuContextTray, StringResources.GetResourceString(-1661643564));

		// menuContextTrayOpen
		menuContextTrayOpen.Image = LocalizedStrings.imageOpen;
		menuContextTrayOpen.Name = StringResources.GetResourceString(-1661643575);
		resources.ApplyResources(menuContextTrayOpen, StringResources.GetResourceString(-1661643575));
		menuContextTrayOpen.Click += (sender, e) => OpenProgram();

		// toolStripSeparator1
		toolStripSeparator1.Name = StringResources.GetResourceString(-1661643538);
		resources.ApplyResources(toolStripSeparator1, StringResources.GetResourceString(-1661643538));

		// menuItemListStart
		menuItemListStart.Image = LocalizedStrings.imageStart;
		menuItemListStart.Name = StringResources.GetResourceString(-1661643648);
		resources.ApplyResources(menuItemListStart, StringResources.GetResourceString(-1661643648));

		// toolStripSeparator2
		toolStripSeparator2.Name = StringResources.GetResourceString(-1661643610);
		resources.ApplyResources(toolStripSeparator2, StringResources.GetResourceString(-1661643610));

		// menuContextTrayExit
		menuContextTrayExit.Image = LocalizedStrings.imageExit;
		menuContextTrayExit.Name = StringResources.GetResourceString(-1661642920);
		resources.ApplyResources(menuContextTrayExit, StringResources.GetResourceString(-1661642920));
		menuContextTrayExit.Click += menuItemExit_Click;

		// lstDirectoryListing
		lstDirectoryListing.Columns.AddRange(new[] { colDirectory, colEventType, colExecute });
		lstDirectoryListing.ContextMenuStrip = menuContextList;
		resources.ApplyResources(lstDirectoryListing, StringResources.GetResourceString(-1661642881));
		lstDirectoryListing.FullRowSelect = true;
		lstDirectoryListing.HeaderStyle = ColumnHeaderStyle.Nonclickable;
		lstDirectoryListing.MultiSelect = false;
		lstDirectoryListing.Name = StringResources.GetResourceString(-1661642881);
		lstDirectoryListing.ShowGroups = false;
		lstDirectoryListing.SmallImageList = imageListStatus;
		lstDirectoryListing.Sorting = SortOrder.Ascending;
		toolTip.SetToolTip(lstDirectoryListing, resources.GetString(StringResources.GetResourceString(-1661642991)));
		lstDirectoryListing.UseCompatibleStateImageBehavior = false;
		lstDirectoryListing.View = View.Details;
		lstDirectoryListing.ColumnWidthChanged += lstDirectoryListing_ColumnWidthChanged;
		lstDirectoryListing.SelectedIndexChanged += lstDirectoryListing_SelectedIndexChanged;
		lstDirectoryListing.DoubleClick += lstDirectoryListing_DoubleClick;
		lstDirectoryListing.KeyUp += lstDirectoryListing_KeyUp;

		// columns
		resources.ApplyResources(colDirectory, StringResources.GetResourceString(-1661642957));
		resources.ApplyResources(colEventType, StringResources.GetResourceString(-1661642793));
		resources.ApplyResources(colExecute, StringResources.GetResourceString(-1661642802));

		// menuContextList
		menuContextList.Items.AddRange(new ToolStripItem[] { menuItemListAdd, menuItemListEdit, menuItemListRemove, menuItemListOpen, menuItemGridCopy, toolStripSeparator3, menuItemListRefresh, menuItemListImport, menuItemListExport });
		menuContextList.Name = StringResources.GetResourceString(-1661642784);
		menuContextList.RenderMode = ToolStripRenderMode.System;
		resources.ApplyResources(menuContextList, StringResources.GetResourceString(-1661642784));

		// menuItemListAdd
		menuItemListAdd.Image = LocalizedStrings.imageAdd;
		menuItemListAdd.Name = StringResources.GetResourceString(-1661642875);
		resources.ApplyResources(menuItemListAdd, StringResources.GetResourceString(-1661642875));
		menuItemListAdd.Click += menuItemListAdd_Click;

		// menuItemListEdit
		resources.ApplyResources(menuItemListEdit, StringResources.GetResourceString(-1661642818));
		menuItemListEdit.Image = LocalizedStrings.imageEdit;
		menuItemListEdit.Name = StringResources.GetResourceString(-1661642818);
		menuItemListEdit.Click += menuItemEditWatchItem_Click;

		// menuItemListRemove
		resources.ApplyResources(menuItemListRemove, StringResources.GetResourceString(-1661643182));
		menuItemListRemove.Image = LocalizedStrings.imageRemove;
		menuItemListRemove.Name = StringResources.GetResourceString(-1661643182);
		menuItemListRemove.Click += menuItemRemoveWatchItem_Click;

		// menuItemListOpen
		resources.ApplyResources(menuItemListOpen, StringResources.GetResourceString(-1661643152));
		menuItemListOpen.Image = LocalizedStrings.iconAnimated;
		menuItemListOpen.Name = StringResources.GetResourceString(-1661643152);
		menuItemListOpen.Click += menuItemExecutePath_Click;

		// menuItemGridCopy
		resources.ApplyResources(menuItemGridCopy, StringResources.GetResourceString(-1661643244));
		menuItemGridCopy.Image = LocalizedStrings.imageCopy;
		menuItemGridCopy.Name = StringResources.GetResourceString(-1661643244);
		menuItemGridCopy.Click += menuItemGridCopy_Click;

		// toolStripSeparator3
		toolStripSeparator3.Name = StringResources.GetResourceString(-1661643256);
		resources.ApplyResources(toolStripSeparator3, StringResources.GetResourceString(-1661643256));

		// menuItemListRefresh
		menuItemListRefresh.Image = LocalizedStrings.imageRefresh;
		menuItemListRefresh.Name = StringResources.GetResourceString(-1661643230);
		resources.ApplyResources(menuItemListRefresh, StringResources.GetResourceString(-1661643230));
		menuItemListRefresh.Click += (sender, e) => CheckDirectories(sender, e);

		// menuItemListImport
		menuItemListImport.Image = LocalizedStrings.imageImport;
		menuItemListImport.Name = StringResources.GetResourceString(-1661643062);
		resources.ApplyResources(menuItemListImport, StringResources.GetResourceString(-1661643062));
		menuItemListImport.Click += menuItemListImport_Click;

		// menuItemListExport
		menuItemListExport.Image = LocalizedStrings.imageExport;
		menuItemListExport.Name = StringResources.GetResourceString(-1661643032);
		resources.ApplyResources(menuItemListExport, StringResources.GetResourceString(-1661643032));
		menuItemListExport.Click += menuItemSaveAs_Click;

		// imageListStatus
		imageListStatus.ImageStream = (ImageListStreamer) resources.GetObject(StringResources.GetResourceString(-1661643122));
		imageListStatus.TransparentColor = Color.Transparent;
		imageListStatus.Images.SetKeyName(0, StringResources.GetResourceString(-1661643102));
		imageListStatus.Images.SetKeyName(1, StringResources.GetResourceString(-1661638318));
		imageListStatus.Images.SetKeyName(2, StringResources.GetResourceString(-1661638334));

		// checkDirectoriesTimer
		checkDirectoriesTimer.Interval = 180000;
		checkDirectoriesTimer.Tick += CheckDirectories;

		// split
		resources.ApplyResources(split, StringResources.GetResourceString(-1661638276));
		split.FixedPanel = FixedPanel.Panel1;
		split.Name = StringResources.GetResourceString(-1661638276);
		split.Panel1.Controls.Add(lstDirectoryListing);
		split.Panel2.Controls.Add(txtOutput);
		split.SplitterMoved += split_SplitterMoved;

		// txtOutput
		txtOutput.BackColor = Color.White;
		txtOutput.ContextMenuStrip = menuContextOutput;
		resources.ApplyResources(txtOutput, StringResources.GetResourceString(-1661638293));
		txtOutput.Name = StringResources.GetResourceString(-1661638293);
		txtOutput.ReadOnly = true;
		toolTip.SetToolTip(txtOutput, resources.GetString(StringResources.GetResourceString(-1661638394)));
		txtOutput.LinkClicked += txtOutput_LinkClicked;

		// menuContextOutput
		menuContextOutput.Items.AddRange(new ToolStripItem[] { menuItemOutputSave, menuItemOutputCopy, menuItemOutputClear });
		menuContextOutput.Name = StringResources.GetResourceString(-1661638363);
		menuContextOutput.RenderMode = ToolStripRenderMode.System;
		resources.ApplyResources(menuContextOutput, StringResources.GetResourceString(-1661638363));

		// menuItemOutputSave
		menuItemOutputSave.Image = LocalizedStrings.imageSave;
		menuItemOutputSave.Name = StringResources.GetResourceString(-1661638177);
		resources.ApplyResources(menuItemOutputSave, StringResources.GetResourceString(-1661638177));
		menuItemOutputSave.Click += toolStripButtonSaveLogEntries_Click;

		// menuItemOutputCopy
		menuItemOutputCopy.Image = LocalizedStrings.imageCopy;
		menuItemOutputCopy.Name = StringResources.GetResourceString(-1661638157);
		resources.ApplyResources(menuItemOutputCopy, StringResources.GetResourceString(-1661638157));
		menuItemOutputCopy.Click += menuItemCopyOutput_Click;

		// menuItemOutputClear
		menuItemOutputClear.Image = LocalizedStrings.imageClear;
		menuItemOutputClear.Name = StringResources.GetResourceString(-1661638250);
		resources.ApplyResources(menuItemOutputClear, StringResources.GetResourceString(-1661638250));
		menuItemOutputClear.Click += menuItemOutputClear_Click;

		// dialogSaveFile
		dialogSaveFile.DefaultExt = StringResources.GetResourceString(-1661638219);
		resources.ApplyResources(dialogSaveFile, StringResources.GetResourceString(-1661638209));

		// dialogOpenFile
		dialogOpenFile.DefaultExt = StringResources.GetResourceString(-1661638230);
		resources.ApplyResources(dialogOpenFile, StringResources.GetResourceString(-1661638564));

		// backgroundWorkerCheckDirectory
		backgroundWorkerCheckDirectory.DoWork += UpdateExistenceStatusOfAllWatchedDirectories;
		backgroundWorkerCheckDirectory.RunWorkerCompleted += UpdateExistenceStatusOfAllWatchedDirectoriesFinished;

		// toolTip
		toolTip.IsBalloon = true;

		// statusStrip
		statusStrip.Items.AddRange(new ToolStripItem[] { toolStripStatusSpacer, toolStripProgress, toolStripStatus });
		resources.ApplyResources(statusStrip, StringResources.GetResourceString(-1661638581));
		statusStrip.Name = StringResources.GetResourceString(-1661638581);
		toolTip.SetToolTip(statusStrip, resources.GetString(StringResources.GetResourceString(-1661638555)));

		// toolStripStatusSpacer
		resources.ApplyResources(toolStripStatusSpacer, StringResources.GetResourceString(-1661638625));
		toolStripStatusSpacer.Name = StringResources.GetResourceString(-1661638625);
		toolStripStatusSpacer.Padding = new Padding(10, 0, 0, 0);

		// toolStripProgress
		toolStripProgress.Name = StringResources.GetResourceString(-1661638600);
		toolStripProgress.Padding = new Padding(0, 0, 10, 0);
		resources.ApplyResources(toolStripProgress, StringResources.GetResourceString(-1661638600));
		toolStripProgress.Style = ProgressBarStyle.Continuous;

		// toolStripStatus
		resources.ApplyResources(toolStripStatus, StringResources.GetResourceString(-1661638459));
		toolStripStatus.Name = StringResources.GetResourceString(-1661638459);
		toolStripStatus.Padding = new Padding(10, 0, 0, 0);

		// btnAddWatch
		resources.ApplyResources(btnAddWatch, StringResources.GetResourceString(-1661638425));
		btnAddWatch.Image = LocalizedStrings.imageAdd;
		btnAddWatch.Name = StringResources.GetResourceString(-1661638425);
		toolTip.SetToolTip(btnAddWatch, resources.GetString(StringResources.GetResourceString(-1661638505)));
		btnAddWatch.UseVisualStyleBackColor = true;
		btnAddWatch.Click += toolStripButtonAddWatch_Click;

		// btnClearLog
		resources.ApplyResources(btnClearLog, StringResources.GetResourceString(-1661638513));
		btnClearLog.Image = LocalizedStrings.imageClear;
		btnClearLog.Name = StringResources.GetResourceString(-1661638513);
		toolTip.SetToolTip(btnClearLog, resources.GetString(StringResources.GetResourceString(-1661638470)));
		btnClearLog.UseVisualStyleBackColor = true;
		btnClearLog.Click += menuItemClearTrace_Click;

		// menuMain
		menuMain.GripMargin = new Padding(0);
		menuMain.Items.AddRange(new ToolStripItem[] { menuFile, menuDirectories, menuLog, menuHelp });
		resources.ApplyResources(menuMain, StringResources.GetResourceString(-1661637799));
		menuMain.Name = StringResources.GetResourceString(-1661637799);
		menuMain.RenderMode = ToolStripRenderMode.System;

		// menuFile
		menuFile.DropDownItems.AddRange(new ToolStripItem[] { menuItemOptions, shareToolStripMenuItem, toolStripSeparator6, menuItemExit });
		menuFile.Name = StringResources.GetResourceString(-1661637815);
		resources.ApplyResources(menuFile, StringResources.GetResourceString(-1661637815));

		// menuItemOptions
		menuItemOptions.Image = LocalizedStrings.imageOptions;
		menuItemOptions.Name = StringResources.GetResourceString(-1661637779);
		resources.ApplyResources(menuItemOptions, StringResources.GetResourceString(-1661637779));
		menuItemOptions.Click += (sender, e) => ShowOptionsDialog();

		// shareToolStripMenuItem
		shareToolStripMenuItem.Image = LocalizedStrings.imageLicense;
		shareToolStripMenuItem.Name = StringResources.GetResourceString(-1661637879);
		resources.ApplyResources(shareToolStripMenuItem, StringResources.GetResourceString(-1661637879));
		shareToolStripMenuItem.Click += (sender, e) => ShowLicenseDialog();

		// toolStripSeparator6
		toolStripSeparator6.Name = StringResources.GetResourceString(-1661637841);
		resources.ApplyResources(toolStripSeparator6, StringResources.GetResourceString(-1661637841));

		// menuItemExit
		menuItemExit.Image = LocalizedStrings.imageExit;
		menuItemExit.Name = StringResources.GetResourceString(-1661637695);
		resources.ApplyResources(menuItemExit, StringResources.GetResourceString(-1661637695));
		menuItemExit.Click += menuItemExit_Click;

		// menuDirectories
		menuDirectories.DropDownItems.AddRange(new ToolStripItem[] { menuItemAdd, menuItemEdit, menuItemRemove, menuItemOpen, menuItemCopy, toolStripSeparator4, menuItemRefresh, menuItemImport, menuItemExport });
		menuDirectories.Name = StringResources.GetResourceString(-1661637663);
		resources.ApplyResources(menuDirectories, StringResources.GetResourceString(-1661637663));

		// menuItemAdd
		menuItemAdd.Image = LocalizedStrings.imageAdd;
		menuItemAdd.Name = StringResources.GetResourceString(-1661637758);
		resources.ApplyResources(menuItemAdd, StringResources.GetResourceString(-1661637758));
		menuItemAdd.Click += menuItemAdd_Click;

		// menuItemEdit
		resources.ApplyResources(menuItemEdit, StringResources.GetResourceString(-1661637720));
		menuItemEdit.Image = LocalizedStrings.imageEdit;
		menuItemEdit.Name = StringResources.GetResourceString(-1661637720);
		menuItemEdit.Click += (sender, e) => menuItemListEdit.PerformClick();

		// menuItemRemove
		resources.ApplyResources(menuItemRemove, StringResources.GetResourceString(-1661638031));
		menuItemRemove.Image = LocalizedStrings.imageRemove;
		menuItemRemove.Name = StringResources.GetResourceString(-1661638031);
		menuItemRemove.Click += (sender, e) => menuItemListRemove.PerformClick();

		// menuItemOpen
		resources.ApplyResources(menuItemOpen, StringResources.GetResourceString(-1661638120));
		menuItemOpen.Image = LocalizedStrings.iconAnimated;
		menuItemOpen.Name = StringResources.GetResourceString(-1661638120);
		menuItemOpen.Click += menuItemOpen_Click;

		// menuItemCopy
		resources.ApplyResources(menuItemCopy, StringResources.GetResourceString(-1661638111));
		menuItemCopy.Image = LocalizedStrings.imageCopy;
		menuItemCopy.Name = StringResources.GetResourceString(-1661638111);
		menuItemCopy.Click += (sender, e) => menuItemGridCopy.PerformClick();

		// toolStripSeparator4
		toolStripSeparator4.Name = StringResources.GetResourceString(-1661637938);
		resources.ApplyResources(toolStripSeparator4, StringResources.GetResourceString(-1661637938));

		// menuItemRefresh
		menuItemRefresh.Image = LocalizedStrings.imageRefresh;
		menuItemRefresh.Name = StringResources.GetResourceString(-1661637920);
		resources.ApplyResources(menuItemRefresh, StringResources.GetResourceString(-1661637920));
		menuItemRefresh.Click += menuItemRefresh_Click;

		// menuItemImport
		menuItemImport.Image = LocalizedStrings.imageImport;
		menuItemImport.Name = StringResources.GetResourceString(-1661638008);
		resources.ApplyResources(menuItemImport, StringResources.GetResourceString(-1661638008));
		menuItemImport.Click += (sender, e) => menuItemListImport.PerformClick();

		// menuItemExport
		menuItemExport.Image = LocalizedStrings.imageExport;
		menuItemExport.Name = StringResources.GetResourceString(-1661637293);
		resources.ApplyResources(menuItemExport, StringResources.GetResourceString(-1661637293));
		menuItemExport.Click += menuItemExport_Click;

		// menuLog
		menuLog.DropDownItems.AddRange(new ToolStripItem[] { menuItemSaveLog, menuItemCopyLog, menuItemClearLog });
		menuLog.Name = StringResources.GetResourceString(-1661637254);
		resources.ApplyResources(menuLog, StringResources.GetResourceString(-1661637254));

		// menuItemSaveLog
		menuItemSaveLog.Image = LocalizedStrings.imageSave;
		menuItemSaveLog.Name = StringResources.GetResourceString(-1661637345);
		resources.ApplyResources(menuItemSaveLog, StringResources.GetResourceString(-1661637345));
		menuItemSaveLog.Click += menuItemSaveLog_Click;

		// menuItemCopyLog
		menuItemCopyLog.Image = LocalizedStrings.imageCopy;
		menuItemCopyLog.Name = StringResources.GetResourceString(-1661637319);
		resources.ApplyResources(menuItemCopyLog, StringResources.GetResourceString(-1661637319));
		menuItemCopyLog.Click += (sender, e) => menuItemOutputCopy.PerformClick();

		// menuItemClearLog
		menuItemClearLog.Image = LocalizedStrings.imageClear;
		menuItemClearLog.Name = StringResources.GetResourceString(-1661637157);
		resources.ApplyResources(menuItemClearLog, StringResources.GetResourceString(-1661637157));
		menuItemClearLog.Click += menuItemClearLog_Click;

		// menuHelp
		menuHelp.DropDownItems.AddRange(new ToolStripItem[] { menuItemListStop, toolStripSeparator5, menuItemWebsite, menuItemAbout, menuItemHelpOther });
		menuHelp.Name = StringResources.GetResourceString(-1661637148);
		resources.ApplyResources(menuHelp, StringResources.GetResourceString(-1661637148));

		// menuItemListStop
		menuItemListStop.Image = LocalizedStrings.imageStart;
		menuItemListStop.Name = StringResources.GetResourceString(-1661637224);
		resources.ApplyResources(menuItemListStop, StringResources.GetResourceString(-1661637224));
		menuItemListStop.Click += menuItemListStop_Click;

		// toolStripSeparator5
		toolStripSeparator5.Name = StringResources.GetResourceString(-1661637190);
		resources.ApplyResources(toolStripSeparator5, StringResources.GetResourceString(-1661637190));

		// menuItemWebsite
		menuItemWebsite.Image = LocalizedStrings.imageWebsite;
		menuItemWebsite.Name = StringResources.GetResourceString(-1661637540);
		resources.ApplyResources(menuItemWebsite, StringResources.GetResourceString(-1661637540));
		menuItemWebsite.Click += (sender, e) => Process.Start(StringResources.GetResourceString(-1661646981));

		// menuItemAbout
		menuItemAbout.Image = LocalizedStrings.imageAbout;
		menuItemAbout.Name = StringResources.GetResourceString(-1661637506);
		resources.ApplyResources(menuItemAbout, StringResources.GetResourceString(-1661637506));
		menuItemAbout.Click += (sender, e) =>
		{
			TopMost = false;
			new AboutDialog().ShowDialog();
			TopMost = Config.IsAlwaysOnTop();
		};

		// menuItemHelpOther
		menuItemHelpOther.Name = StringResources.GetResourceString(-1661637607);
		resources.ApplyResources(menuItemHelpOther, StringResources.GetResourceString(-1661637607));

		// panelMain
		resources.ApplyResources(panelMain, StringResources.GetResourceString(-1661637573));
		panelMain.Controls.Add(lblNewWatchDirectory);
		panelMain.Controls.Add(btnBrowseToFolder);
		panelMain.Controls.Add(btnAddWatch);
		panelMain.Controls.Add(btnClearLog);
		panelMain.Controls.Add(txtNewWatchDirectory);
		panelMain.Controls.Add(split);
		panelMain.Name = StringResources.GetResourceString(-1661637573);

		// timerShowRecentBalloons
		timerShowRecentBalloons.Interval = 7500;
		timerShowRecentBalloons.Tick += timerShowRecentBalloons_Tick;

		// MainForm
		AcceptButton = btnAddWatch;
		resources.ApplyResources(this, StringResources.GetResourceString(-1661645545));
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(menuMain);
		Controls.Add(statusStrip);
		Controls.Add(panelMain);
		Name = StringResources.GetResourceString(-1661637420);
		Activated += SharedControlClickValidation;
		FormClosing += ExitProgram;
		Load += RestoreUserSettings;
		ResizeEnd += (sender, e) => WriteSettingsToConfig();
		LocationChanged += MainForm_LocationChanged;
		menuContextTray.ResumeLayout(false);
		menuContextList.ResumeLayout(false);
		split.Panel1.ResumeLayout(false);
		split.Panel2.ResumeLayout(false);
		split.ResumeLayout(false);
		menuContextOutput.ResumeLayout(false);
		statusStrip.ResumeLayout(false);
		statusStrip.PerformLayout();
		menuMain.ResumeLayout(false);
		menuMain.PerformLayout();
		panelMain.ResumeLayout(false);
		panelMain.PerformLayout();
		ResumeLayout(false);
		PerformLayout();
	}

	#endregion
}

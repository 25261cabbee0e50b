/*
 * Runs as a Windows service that loads the configured directory items and turns their monitoring
 * on at start and continue and off at pause. Start, pause and continue each check the license
 * first; when the check fails, the service requests its own stop. The service also serves as the
 * items' event dispatcher: event text goes to the debug log, the backup log and optionally a
 * per-directory log file; processes start with no window; sound requests do nothing. Its
 * ISynchronizeInvoke side runs delegates under one lock, directly through Invoke or on the thread
 * pool through BeginInvoke and EndInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading;
using SyroNor.Utils.DirectoryMonitor.Core;
using SyroNor.Utils.DirectoryMonitor.Helpers;

internal sealed class DirectoryMonitorService : ServiceBase, ISynchronizeInvoke, EventDispatcher
{
	/// <summary>
	/// Lock object for Invoke, so delegates queued by BeginInvoke never run at the same time as one
	/// another or as direct Invoke calls.
	/// </summary>
	private readonly object syncRoot = new object();

	/// <summary>
	/// Assigned in OnStart and again in OnContinue; SetMonitoring walks this sequence, so it has to
	/// be loaded before monitoring is switched on.
	/// </summary>
	private IEnumerable<DirectoryMonitorItem> directoryItems;

	private IContainer components;

	/// <summary>
	/// Static, so the delegate is created only once; each constructor call still adds it to
	/// AppDomain.UnhandledException.
	/// </summary>
	private static UnhandledExceptionEventHandler unhandledExceptionHandler;

	public DirectoryMonitorService()
	{
		this.InitializeComponent();
		if (DirectoryMonitorService.unhandledExceptionHandler == null)
		{
			DirectoryMonitorService.unhandledExceptionHandler = delegate(object sender, UnhandledExceptionEventArgs e)
			{
				LogManager.GetLogger().ErrorException(StringResources.GetResourceString(-1661635003), e.ExceptionObject as Exception);
				// After logging, the process ends with exit code 1, so an unhandled exception on
				// any thread stops the service.
				Environment.Exit(1);
			};
		}
		AppDomain.CurrentDomain.UnhandledException += DirectoryMonitorService.unhandledExceptionHandler;
	}

	protected override void OnStart(string[] args)
	{
		try
		{
			LogManager.GetLogger().Info(StringResources.GetResourceString(-1661635549));
			base.OnStart(args);
			// Unlicensed starts never load items, so SetMonitoring is never reached with a null
			// item list.
			if (!Config.IsLicensed())
			{
				base.Stop();
			}
			else
			{
				this.directoryItems = Config.LoadDirectoryItems();
				this.SetMonitoring(true);
			}
		}
		catch (Exception exception)
		{
			LogManager.GetLogger().ErrorException(StringResources.GetResourceString(-1661635385), exception);
			// Rethrowing after logging makes the start fail as seen by the service controller.
			throw;
		}
		// Reached after a normal start and also after the unlicensed Stop request; IntPtr.Size of
		// 8 picks the first of the two resource strings, any other size picks the second.
		LogManager.GetLogger().Info(StringResources.GetResourceString(-1661635360), Assembly.GetExecutingAssembly().GetName().Version.ToString(), (IntPtr.Size == 8) ? StringResources.GetResourceString(-1661644366) : StringResources.GetResourceString(-1661644408));
	}

	protected override void OnStop()
	{
		LogManager.GetLogger().Info(StringResources.GetResourceString(-1661635402));
		base.OnStop();
		LogManager.GetLogger().Info(StringResources.GetResourceString(-1661635414));
	}

	protected override void OnPause()
	{
		if (!Config.IsLicensed())
		{
			base.Stop();
			return;
		}
		try
		{
			LogManager.GetLogger().Info(StringResources.GetResourceString(-1661634698));
			base.OnPause();
			// Pausing only clears each item's availability flag; the loaded items stay in place
			// for OnContinue.
			this.SetMonitoring(false);
		}
		catch (Exception exception)
		{
			LogManager.GetLogger().ErrorException(StringResources.GetResourceString(-1661634709), exception);
			throw;
		}
	}

	protected override void OnContinue()
	{
		if (!Config.IsLicensed())
		{
			base.Stop();
			return;
		}
		try
		{
			LogManager.GetLogger().Info(StringResources.GetResourceString(-1661634764));
			base.OnContinue();
			// Settings are reloaded before the items, so configuration edited during the pause
			// takes effect when monitoring resumes.
			Config.ReloadSettings();
			this.directoryItems = Config.LoadDirectoryItems();
			this.SetMonitoring(true);
		}
		catch (Exception exception)
		{
			LogManager.GetLogger().ErrorException(StringResources.GetResourceString(-1661634774), exception);
			throw;
		}
	}

	public static string GetServiceDisplayName()
	{
		return string.Format(CultureInfo.InvariantCulture, StringResources.GetResourceString(-1661634576), Program.GetAssemblyTitle(), WindowsIdentity.GetCurrent().Name.Split(new char[]
		{
			'\\'
		}).Last());
	}

	internal static ServiceController FindService()
	{
		// Compares case-insensitively against every installed service and returns null when none
		// matches.
		return ServiceController.GetServices().FirstOrDefault(c => c.ServiceName.Equals(DirectoryMonitorService.GetServiceDisplayName(), StringComparison.OrdinalIgnoreCase));
	}

	private void SetMonitoring(bool enabled)
	{
		// When enabling, each item is first passed this service through EditItem and then marked
		// available; when disabling, only the flag is cleared.
		foreach (DirectoryMonitorItem current in this.directoryItems)
		{
			if (enabled)
			{
				current.EditItem(this, current);
			}
			LogManager.GetLogger().Debug(StringResources.GetResourceString(-1661634592), enabled ? StringResources.GetResourceString(-1661634675) : StringResources.GetResourceString(-1661634659), current.DirectoryPath);
			current.IsAvailable = enabled;
		}
	}

	/// <summary>
	/// The EventDispatcher members are implemented explicitly and forward to the public methods
	/// below, so calls through the interface and calls on the service run the same code.
	/// </summary>
	bool EventDispatcher.MessageReceived(EventMessage message, DirectoryMonitorItem item, bool writeLog)
	{
		return this.HandleEvent(message, item, writeLog);
	}

	void EventDispatcher.PlaySound(SoundPlayer sound, bool looping)
	{
		this.HandleSoundPlayed(sound, looping);
	}

	void EventDispatcher.ProcessStarting(ProcessStartInfo startInfo, bool showWindow)
	{
		this.StartHidden(startInfo, showWindow);
	}

	/// <summary>
	/// Has no body, so sound requests that reach the service produce no sound.
	/// </summary>
	public void HandleSoundPlayed(SoundPlayer soundPlayer, bool looping)
	{
	}

	/// <summary>
	/// A null start info is ignored, and a process that fails to start is logged as a warning
	/// without rethrowing, so event handling continues.
	/// </summary>
	public void StartHidden(ProcessStartInfo startInfo, bool showWindow)
	{
		if (startInfo != null)
		{
			startInfo.CreateNoWindow = true;
			// CreateNoWindow is honoured only when UseShellExecute is false.
			startInfo.UseShellExecute = false;
			startInfo.WindowStyle = ProcessWindowStyle.Hidden;
			try
			{
				Process.Start(startInfo);
			}
			catch (Exception exception)
			{
				LogManager.GetLogger().WarnException(string.Format(StringResources.GetResourceString(-1661644686), startInfo.FileName), exception);
			}
		}
	}

	/// <summary>
	/// Returns true once the text is written to the log files and false when any step throws. In
	/// every other case it returns the item's ExecuteNoLog flag: when the text is empty, when
	/// writeLog is false, or when ExecuteNoLog is set and nothing is written.
	/// </summary>
	public bool HandleEvent(EventMessage eventMessage, DirectoryMonitorItem directoryMonitorItem, bool writeLog)
	{
		try
		{
			string text = eventMessage.ToString();
			if (!string.IsNullOrEmpty(text))
			{
				LogManager.GetLogger().Debug(text);
				if (writeLog && !directoryMonitorItem.ExecuteNoLog)
				{
					Config.WriteLogFile(Config.BackupLogPath, text, true);
					if (Config.IsDirectorySpecificLogFiles())
					{
						// For per-directory logs, the item's file name is generated under the app
						// data directory, freshly loaded directory settings are saved, and then
						// the same text is appended to that file.
						directoryMonitorItem.GenerateSpecificLogFileName(Config.AppDataDirectory);
						Config.SaveDirectorySettings(false, Config.LoadDirectoryItems());
						Config.WriteLogFile(Config.GetAppDataPath(directoryMonitorItem.LogFileName), text, true);
					}
					LogManager.GetLogger().Debug(StringResources.GetResourceString(-1661644592), eventMessage.FullPath);
					return true;
				}
			}
		}
		catch (Exception exception)
		{
			LogManager.GetLogger().ErrorException(StringResources.GetResourceString(-1661634638), exception);
			return false;
		}
		return directoryMonitorItem.ExecuteNoLog;
	}

	public IAsyncResult BeginInvoke(Delegate method, object[] args)
	{
		// Returned at once; the queued work item creates the wait handle, runs the delegate
		// through Invoke under the lock, and stores either the result or the exception before
		// marking the call complete.
		AsyncResult response = new AsyncResult();
		ThreadPool.QueueUserWorkItem(delegate(object state)
		{
			response.SetWaitHandle(new ManualResetEvent(false));
			try
			{
				response.SetResult(this.Invoke(method, args));
			}
			catch (Exception stored)
			{
				response.SetException(stored);
			}
			response.SetCompleted(true);
		});
		return response;
	}

	public object EndInvoke(IAsyncResult result)
	{
		if (!result.IsCompleted)
		{
			// Blocks only while the call is still running; a completed result skips the wait.
			result.AsyncWaitHandle.WaitOne();
		}
		// What the delegate threw reaches the caller here, as it would from Invoke.
		Exception stored = ((AsyncResult) result).GetException();
		if (stored != null)
		{
			throw stored;
		}
		return result.AsyncState;
	}

	public object Invoke(Delegate method, object[] args)
	{
		lock (this.syncRoot)
		{
			// Runs on the caller's thread; DynamicInvoke wraps anything the delegate throws in a
			// TargetInvocationException.
			return method.DynamicInvoke(args);
		}
	}

	public bool InvokeRequired
	{
		get
		{
			// Always false, so callers using ISynchronizeInvoke call their delegates directly and
			// never marshal them through Invoke.
			return false;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// CanPauseAndContinue lets the service controller send pause and continue requests, which is
	/// what makes OnPause and OnContinue run.
	/// </summary>
	private void InitializeComponent()
	{
		base.CanPauseAndContinue = true;
	}
}

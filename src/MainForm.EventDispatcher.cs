using System.Diagnostics;
using System.Media;
using SyroNor.Utils.DirectoryMonitor.Core;

/// <summary>
/// The monitored folders reach the window through EventDispatcher.
/// </summary>
public sealed partial class MainForm
{
	bool EventDispatcher.MessageReceived(EventMessage message, DirectoryMonitorItem item, bool showInTextBox)
	{
		return LogEvent(message, item, showInTextBox);
	}

	void EventDispatcher.PlaySound(SoundPlayer sound, bool looping)
	{
		PlayAlertSound(sound, looping);
	}

	void EventDispatcher.ProcessStarting(ProcessStartInfo startInfo, bool showWindow)
	{
		StartProcess(startInfo, showWindow);
	}
}

using System.Diagnostics;
using System.Media;

namespace SyroNor.Utils.DirectoryMonitor.Core
{
    /// <summary>
    /// What a monitored folder hands its events to: the main window, or the service when it runs
    /// without a window. The watcher's synchronizing object is the dispatcher.
    /// </summary>
    public interface EventDispatcher
    {
        /// <summary>
        /// Logs the event; true when it was handled.
        /// </summary>
        bool MessageReceived(EventMessage message, DirectoryMonitorItem item, bool showInLog);

        /// <summary>
        /// Plays the folder's alert sound.
        /// </summary>
        void PlaySound(SoundPlayer sound, bool looping);

        /// <summary>
        /// Starts the folder's command for an event.
        /// </summary>
        void ProcessStarting(ProcessStartInfo startInfo, bool showWindow);
    }
}

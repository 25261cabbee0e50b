using System;
using System.ComponentModel;

namespace SyroNor.Utils.DirectoryMonitor.Core
{
    /// <summary>
    /// The kinds of change a monitored folder reports; an item watches any combination of them.
    /// </summary>
    [Flags]
    public enum DirectoryMonitorTypes
    {
        None = 0,
        [Description("New")]
        NewFile = 1,
        [Description("Modified")]
        Modified = 2,
        [Description("Deleted")]
        Deleted = 4,
        [Description("Renamed")]
        Renamed = 8
    }

    public enum MessageSeverity
    {
        Info,
        Warning,
        Question,
        Error
    }
}

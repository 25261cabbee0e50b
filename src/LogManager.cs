/// <summary>
/// The program's one logger, from NLog; NLog.config beside the program says where it writes.
/// </summary>
internal static class LogManager
{
	private static readonly NLog.Logger logger = NLog.LogManager.GetLogger("DirectoryMonitor");

	public static NLog.Logger GetLogger()
	{
		return logger;
	}
}

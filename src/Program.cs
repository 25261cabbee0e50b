using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;

/// <summary>
/// The program's start: the main window, or the service when started with the service argument.
/// </summary>
internal static class Program
{
	internal const string ServiceArgument = "/service";

	[STAThread]
	private static void Main(string[] args)
	{
		if (args.Contains(ServiceArgument, StringComparer.OrdinalIgnoreCase))
		{
			ServiceControlManager.Run(new DirectoryMonitorService(), args);
			return;
		}
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Application.Run(new MainForm());
	}

	internal static string GetAssemblyTitle()
	{
		var title = (AssemblyTitleAttribute) Attribute.GetCustomAttribute(typeof(Program).Assembly, typeof(AssemblyTitleAttribute));
		return title == null ? typeof(Program).Assembly.GetName().Name : title.Title;
	}

	internal static bool IsAdministrator()
	{
		return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
	}

	/// <summary>
	/// Starts the program again with the given command line; the running one is closing.
	/// </summary>
	internal static void HandleCommandLine(string commandLine)
	{
		Process.Start(Application.ExecutablePath, commandLine);
	}
}

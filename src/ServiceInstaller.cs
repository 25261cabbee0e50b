using System.Diagnostics;
using System.Windows.Forms;

/// <summary>
/// Installs and removes the program's service for the current user, through the service control
/// manager.
/// </summary>
internal static class ServiceInstaller
{
	internal static void InstallAndStart()
	{
		ServiceControlManager.Install(DirectoryMonitorService.GetServiceDisplayName(), "\"" + Application.ExecutablePath + "\" " + Program.ServiceArgument);
		Process.Start(Application.ExecutablePath, Program.ServiceArgument);
	}

	internal static void Uninstall()
	{
		ServiceControlManager.Uninstall(DirectoryMonitorService.GetServiceDisplayName());
	}
}

using System.Windows.Forms;

/// <summary>
/// Installs and removes the program's service for the current user, through the service control
/// manager; the service is this program started with the service argument.
/// </summary>
internal static class ServiceInstaller
{
	internal static void InstallAndStart()
	{
		string serviceName = DirectoryMonitorService.GetServiceDisplayName();
		ServiceControlManager.Install(serviceName, Application.ExecutablePath, Program.ServiceArgument);
		ServiceControlManager.StartService(serviceName);
	}

	internal static void Uninstall()
	{
		ServiceControlManager.Uninstall(DirectoryMonitorService.GetServiceDisplayName());
	}
}

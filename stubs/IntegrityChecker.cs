// Stand-in for the program's integrity and expiry checks. The reference data of the tamper check
// is not part of this project, so the running build is taken as it was built; a free licence is
// expired once the licence check reports no hours left. The start type goes to the stand-in
// service control manager.
using System.ServiceProcess;
using SyroNor.Utils.DirectoryMonitor.Helpers;

internal static class IntegrityChecker
{
	internal static bool IsTampered()
	{
		return false;
	}

	internal static bool IsExpired()
	{
		short hoursLeft;
		return Config.IsFreeLicense() && !(LicenseValidator.TryGetRemainingHours(Config.GetLicenseEmail(), out hoursLeft) && hoursLeft > 0);
	}

	internal static void ChangeServiceStartType(ServiceController controller, ServiceStartMode mode)
	{
		ServiceControlManager.ChangeStartType(controller.ServiceName, mode);
	}
}

// Stand-in for the Windows service control manager and its ServiceController, which Mono does not
// implement here. It keeps the services that ServiceInstaller registers, starts an installed
// service as its own process and stops it by closing that process's standard input, and runs a
// service in this process: it calls the service's own OnStart, and OnStop once a stop is asked
// for (Ctrl+C, or the end of standard input).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;

internal static class ServiceControlManager
{
	private static readonly Dictionary<string, ProcessStartInfo> installed = new Dictionary<string, ProcessStartInfo>(StringComparer.OrdinalIgnoreCase);
	private static readonly Dictionary<string, Process> running = new Dictionary<string, Process>(StringComparer.OrdinalIgnoreCase);
	private static readonly Dictionary<string, ServiceStartMode> startModes = new Dictionary<string, ServiceStartMode>(StringComparer.OrdinalIgnoreCase);
	private static readonly ManualResetEvent stopRequested = new ManualResetEvent(false);

	internal static void Install(string serviceName, string fileName, string arguments)
	{
		lock (installed)
		{
			installed[serviceName] = new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardInput = true };
			startModes[serviceName] = ServiceStartMode.Manual;
		}
	}

	internal static void Uninstall(string serviceName)
	{
		lock (installed)
		{
			installed.Remove(serviceName);
			startModes.Remove(serviceName);
		}
	}

	internal static void ChangeStartType(string serviceName, ServiceStartMode mode)
	{
		lock (installed)
		{
			startModes[serviceName] = mode;
		}
	}

	internal static string[] GetServiceNames()
	{
		lock (installed)
		{
			return installed.Keys.ToArray();
		}
	}

	internal static ServiceControllerStatus GetStatus(string serviceName)
	{
		lock (installed)
		{
			Process process;
			return running.TryGetValue(serviceName, out process) && !process.HasExited ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
		}
	}

	internal static void StartService(string serviceName)
	{
		lock (installed)
		{
			if (startModes[serviceName] == ServiceStartMode.Disabled)
			{
				throw new InvalidOperationException(serviceName + " is disabled.");
			}
			if (GetStatus(serviceName) != ServiceControllerStatus.Running)
			{
				running[serviceName] = Process.Start(installed[serviceName]);
			}
		}
	}

	internal static void StopService(string serviceName)
	{
		lock (installed)
		{
			Process process;
			if (running.TryGetValue(serviceName, out process))
			{
				running.Remove(serviceName);
				process.StandardInput.Close();
				process.WaitForExit();
			}
		}
	}

	internal static void Start(ServiceBase service, string[] args)
	{
		Call(service, "OnStart", new object[] { args });
	}

	internal static void Stop(ServiceBase service)
	{
		Call(service, "OnStop", new object[0]);
	}

	internal static void Run(ServiceBase service, string[] args)
	{
		Console.CancelKeyPress += (sender, e) =>
		{
			e.Cancel = true;
			stopRequested.Set();
		};
		new Thread(() =>
		{
			while (Console.In.ReadLine() != null)
			{
			}
			stopRequested.Set();
		}) { IsBackground = true }.Start();
		Start(service, args);
		stopRequested.WaitOne();
		Stop(service);
		service.Dispose();
	}

	private static void Call(ServiceBase service, string method, object[] args)
	{
		try
		{
			typeof(ServiceBase).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
		}
		catch (TargetInvocationException ex)
		{
			throw ex.InnerException;
		}
	}
}

/// <summary>
/// An installed service as the stand-in service control manager knows it; it shadows
/// System.ServiceProcess.ServiceController, which Mono does not implement here.
/// </summary>
internal sealed class ServiceController
{
	private readonly string serviceName;

	private ServiceController(string serviceName)
	{
		this.serviceName = serviceName;
	}

	public string ServiceName
	{
		get { return serviceName; }
	}

	public ServiceControllerStatus Status
	{
		get { return ServiceControlManager.GetStatus(serviceName); }
	}

	public static ServiceController[] GetServices()
	{
		return ServiceControlManager.GetServiceNames().Select(name => new ServiceController(name)).ToArray();
	}

	public void Start()
	{
		ServiceControlManager.StartService(serviceName);
	}

	public void Continue()
	{
		ServiceControlManager.StartService(serviceName);
	}

	public void Stop()
	{
		ServiceControlManager.StopService(serviceName);
	}
}

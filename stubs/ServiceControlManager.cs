// Stand-in for the Windows service control manager, which is not on this machine. It keeps the
// services that ServiceInstaller registers, and runs a service in this process: it calls the
// service's own OnStart, and OnStop once a stop is asked for (Ctrl+C, or the end of standard input).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;

internal static class ServiceControlManager
{
	private static readonly Dictionary<string, string> installed = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
	private static readonly Dictionary<string, ServiceStartMode> startModes = new Dictionary<string, ServiceStartMode>(StringComparer.OrdinalIgnoreCase);
	private static readonly ManualResetEvent stopRequested = new ManualResetEvent(false);

	internal static void Install(string serviceName, string commandLine)
	{
		lock (installed)
		{
			installed[serviceName] = commandLine;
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

	internal static void Start(ServiceBase service, string[] args)
	{
		Call(service, "OnStart", new object[] { args });
	}

	internal static void Stop(ServiceBase service)
	{
		Call(service, "OnStop", new object[0]);
	}

	internal static void RequestStop()
	{
		stopRequested.Set();
	}

	internal static void Run(ServiceBase service, string[] args)
	{
		Console.CancelKeyPress += (sender, e) =>
		{
			e.Cancel = true;
			RequestStop();
		};
		new Thread(() =>
		{
			while (Console.In.ReadLine() != null)
			{
			}
			RequestStop();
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

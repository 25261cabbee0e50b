using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using SyroNor.Utils.DirectoryMonitor.Core;
using SyroNor.Utils.DirectoryMonitor.Helpers;
using Xunit;

public class ServiceTests
{
    [Fact]
    public void UnlicensedServiceStartsWithoutWatchingTheSavedFoldersAndStops()
    {
        string folder = TestSupport.ResetAndMakeFolder();
        Config.SaveDirectorySettings(false, new List<DirectoryMonitorItem> { new DirectoryMonitorItem(null, folder) });
        using (var service = new DirectoryMonitorService())
        {
            ServiceControlManager.Start(service, new[] { Program.ServiceArgument });
            File.WriteAllText(Path.Combine(folder, "unseen.txt"), "x");
            Thread.Sleep(1500);
            ServiceControlManager.Stop(service);
        }

        Assert.False(File.Exists(Config.BackupLogPath) && File.ReadAllText(Config.BackupLogPath).Contains("unseen.txt"));
    }

    [Fact]
    public void InvokeFromAnotherThreadRunsTheCallAndHandsBackItsResult()
    {
        using (var service = new DirectoryMonitorService())
        {
            IAsyncResult pending = null;
            var caller = new Thread(() => pending = service.BeginInvoke(new Func<int, int>(x => x * 2), new object[] { 21 }));
            caller.Start();
            caller.Join();

            Assert.Equal(42, service.EndInvoke(pending));
            Assert.True(pending.IsCompleted);
            Assert.Equal("done", service.Invoke(new Func<string>(() => "done"), null));

            IAsyncResult failing = service.BeginInvoke(new Func<int>(() => { throw new InvalidOperationException("failed"); }), null);
            var thrown = Assert.Throws<TargetInvocationException>(() => service.EndInvoke(failing));
            Assert.IsType<InvalidOperationException>(thrown.InnerException);
        }
    }
}

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

public class UpdateCheckTests
{
    [Fact]
    public void NewerReleaseIsOffered()
    {
        ReleaseInfo release;
        Assert.True(Check("<release version=\"1.1.0\"/>", out release));
        Assert.Equal("1.1.0", release.Version);
    }

    [Fact]
    public void SameOrOlderReleaseIsNotOffered()
    {
        ReleaseInfo release;
        Assert.False(Check("<release version=\"1.0.0\"/>", out release));
        Assert.False(Check("<release version=\"0.9\"/>", out release));
    }

    [Fact]
    public void MalformedOrMissingAnswerFailsTheCheck()
    {
        ReleaseInfo release;
        Assert.False(Check("not a release", out release));
        Assert.Null(release);
        Assert.False(Check(null, out release));
        Assert.Null(release);
    }

    [Fact]
    public void MainWindowStartsTheCheckWhenAnIntervalIsSet()
    {
        TestSupport.ResetAndMakeFolder();
        SyroNor.Utils.DirectoryMonitor.Properties.Settings.Default.AutoUpdateHours = 24;
        using (var form = new MainForm())
        {
            var gate = TestSupport.Field<ConfigSyncGate>(form, "updateChecker");
            TestSupport.Call(form, "WatchSetup");

            Assert.True(gate.IsChecking());
            gate.StopChecking();
        }
    }

    [Fact]
    public void UsageReportToAServerThatIsNotThereIsDropped()
    {
        using (var gate = new ConfigSyncGate(FreeLocalUrl()))
        {
            gate.reportUri = new Uri(FreeLocalUrl());
            TestSupport.Call(gate, "SendReport", gate.CreateUpdateConfig());
        }
    }

    private static string FreeLocalUrl()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint) probe.LocalEndpoint).Port;
        probe.Stop();
        return "http://localhost:" + port + "/release.xml";
    }

    /// <summary>
    /// Runs one check of installed version 1.0.0 against a server on this machine that answers
    /// the body once, or against a port where nothing listens when the body is null.
    /// </summary>
    private static bool Check(string body, out ReleaseInfo release)
    {
        string url = FreeLocalUrl();
        string client = Path.GetTempFileName();
        File.WriteAllText(client, "<client version=\"1.0.0\"/>");

        using (var listener = new HttpListener())
        {
            if (body != null)
            {
                listener.Prefixes.Add(url.Replace("release.xml", string.Empty));
                listener.Start();
                new Thread(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    byte[] bytes = Encoding.UTF8.GetBytes(body);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }) { IsBackground = true }.Start();
            }
            using (var gate = new ConfigSyncGate(url, client))
            {
                return gate.CheckForUpdate(gate.CreateUpdateConfig(), out release);
            }
        }
    }
}

using System;
using System.IO;
using System.Reflection;
using System.Threading;
using SyroNor.Utils.DirectoryMonitor.Helpers;
using SyroNor.Utils.DirectoryMonitor.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Puts the settings the tests rely on back to their defaults and gives each test its own folder.
/// </summary>
internal static class TestSupport
{
    public static string ResetAndMakeFolder()
    {
        Settings.Default.BackupLogFile = true;
        Settings.Default.DirectorySpecificLogFiles = false;
        Settings.Default.GlobalExcludePatterns = string.Empty;
        Settings.Default.GlobalIncludePatterns = string.Empty;
        Settings.Default.ConfirmActions = false;
        Settings.Default.CleanupLogFile = false;
        Settings.Default.BalloonTimeoutSeconds = -1;
        Settings.Default.PollIntervalSeconds = -1;
        Settings.Default.LicenseEmail = string.Empty;
        Settings.Default.LicenseKey = string.Empty;
        Settings.Default.RunAsService = false;
        Settings.Default.DirectorySettings = string.Empty;
        File.Delete(Config.BackupLogPath);
        File.Delete(Config.DirectorySettingsFile);
        string folder = Path.Combine(Path.GetTempPath(), "dirmon-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>
    /// Waits until the text file holds the expected text, for at most ten seconds.
    /// </summary>
    public static string WaitForText(string path, string expected)
    {
        string text = string.Empty;
        for (int i = 0; i < 100; i++)
        {
            text = File.Exists(path) ? File.ReadAllText(path) : string.Empty;
            if (text.Contains(expected))
            {
                break;
            }
            Thread.Sleep(100);
        }
        return text;
    }

    public static object Call(object target, string method, params object[] args)
    {
        try
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }
        catch (TargetInvocationException ex)
        {
            throw ex.InnerException;
        }
    }

    public static T Field<T>(object target, string name)
    {
        return (T) target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
    }
}

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SyroNor.Utils.DirectoryMonitor.Core;
using SyroNor.Utils.DirectoryMonitor.Helpers;
using SyroNor.Utils.DirectoryMonitor.Properties;
using Xunit;

public class MonitoringTests
{
    private const DirectoryMonitorTypes AllEvents = DirectoryMonitorTypes.NewFile | DirectoryMonitorTypes.Modified | DirectoryMonitorTypes.Deleted | DirectoryMonitorTypes.Renamed;

    [Fact]
    public void WatchedFolderLogsCreatedChangedRenamedAndDeletedFiles()
    {
        string folder = TestSupport.ResetAndMakeFolder();
        using (var service = new DirectoryMonitorService())
        using (var item = new DirectoryMonitorItem(service, folder, AllEvents))
        {
            string file = Path.Combine(folder, "report.txt");
            File.WriteAllText(file, "one");
            TestSupport.WaitForText(Config.BackupLogPath, "New event");
            File.AppendAllText(file, "two");
            TestSupport.WaitForText(Config.BackupLogPath, "Modified event");
            // Mono's watcher reports a rename as a deletion and a creation, so the rename reaches
            // the item's handler from its own watcher here, through the service's lock as the
            // watcher's events do, so it never writes the log at the same time as they do.
            File.Move(file, Path.Combine(folder, "renamed.txt"));
            service.Invoke(new System.Action(() => TestSupport.Call(item, "FileRenamed", TestSupport.Field<FileSystemWatcher>(item, "fileSystemWatcher"), new RenamedEventArgs(WatcherChangeTypes.Renamed, folder, "renamed.txt", "report.txt"))), null);
            File.Delete(Path.Combine(folder, "renamed.txt"));
            string log = TestSupport.WaitForText(Config.BackupLogPath, "Deleted event");

            Assert.Contains("New event", log);
            Assert.Contains("Modified event", log);
            Assert.Contains("Renamed event", log);
            Assert.Contains("Deleted event", log);
            Assert.Contains("renamed.txt", log);
        }
    }

    [Fact]
    public void FolderWithItsOwnLogFileWritesTheEventThere()
    {
        string folder = TestSupport.ResetAndMakeFolder();
        Settings.Default.DirectorySpecificLogFiles = true;
        using (var service = new DirectoryMonitorService())
        using (var item = new DirectoryMonitorItem(service, folder))
        {
            File.WriteAllText(Path.Combine(folder, "own.txt"), "x");
            TestSupport.WaitForText(Config.BackupLogPath, "own.txt");
            string ownLog = TestSupport.WaitForText(Config.GetAppDataPath(item.LogFileName), "own.txt");

            Assert.Equal(Path.GetFileName(folder) + ".log", item.LogFileName);
            Assert.Contains("New event", ownLog);
        }
    }

    [Fact]
    public void ExcludePatternKeepsAFileOutOfTheLogAndIncludePatternLetsOnlyItIn()
    {
        string folder = TestSupport.ResetAndMakeFolder();
        Settings.Default.GlobalExcludePatterns = "*.tmp";
        using (var service = new DirectoryMonitorService())
        using (new DirectoryMonitorItem(service, folder))
        {
            File.WriteAllText(Path.Combine(folder, "skip.tmp"), "x");
            File.WriteAllText(Path.Combine(folder, "keep.txt"), "x");
            string log = TestSupport.WaitForText(Config.BackupLogPath, "keep.txt");

            Assert.DoesNotContain("skip.tmp", log);

            Settings.Default.GlobalExcludePatterns = string.Empty;
            Settings.Default.GlobalIncludePatterns = "**.csv";
            File.WriteAllText(Path.Combine(folder, "other.txt"), "x");
            File.WriteAllText(Path.Combine(folder, "data.csv"), "x");
            log = TestSupport.WaitForText(Config.BackupLogPath, "data.csv");

            Assert.DoesNotContain("other.txt", log);
        }
    }

    [Fact]
    public void SavedFolderListReloadsWithItsOptions()
    {
        string folder = TestSupport.ResetAndMakeFolder();
        var saved = new DirectoryMonitorItem(null, folder, DirectoryMonitorTypes.Deleted | DirectoryMonitorTypes.Renamed, "notify", "{path} {type}", false, false, true, "own.log", true, true, 5);

        Config.SaveDirectorySettings(true, new List<DirectoryMonitorItem> { saved });
        DirectoryMonitorItem loaded = Config.ParseDirectoryItems(File.ReadAllText(Config.DirectorySettingsFile)).Single();

        Assert.Equal(folder, loaded.DirectoryPath);
        Assert.Equal(DirectoryMonitorTypes.Deleted | DirectoryMonitorTypes.Renamed, loaded.EventTypes);
        Assert.Equal("notify", loaded.ExecuteApplication);
        Assert.Equal("{path} {type}", loaded.ExecuteApplicationParameters);
        Assert.False(loaded.IncludeSubdirectories);
        Assert.Equal("own.log", loaded.LogFileName);
        Assert.True(loaded.ExecuteSilent);
        Assert.True(loaded.ExecuteNoLog);
        Assert.Equal(5, loaded.ExecuteDelay);
        Assert.Equal(folder, Config.LoadDirectoryItems().Single().DirectoryPath);
    }

    [Fact]
    public void ListsOfFoldersAndEventsReadBackOneElementEach()
    {
        string first = TestSupport.ResetAndMakeFolder();
        string second = TestSupport.ResetAndMakeFolder();
        var folders = new List<DirectoryMonitorItem> { new DirectoryMonitorItem(null, first, DirectoryMonitorTypes.Deleted, logFileName: "first.log"), new DirectoryMonitorItem(null, second, DirectoryMonitorTypes.Renamed, "notify") };
        var events = new List<EventMessage> { new EventMessage { DirectoryPath = first, EventType = DirectoryMonitorTypes.NewFile, FullPath = Path.Combine(first, "a.txt"), User = "ann" }, new EventMessage { DirectoryPath = second, EventType = DirectoryMonitorTypes.Deleted, FullPath = Path.Combine(second, "b.txt") } };

        List<DirectoryMonitorItem> readFolders = RoundTrip(folders);
        List<EventMessage> readEvents = RoundTrip(events);

        Assert.Equal(new[] { first, second }, readFolders.Select(f => f.DirectoryPath));
        Assert.Equal(new[] { DirectoryMonitorTypes.Deleted, DirectoryMonitorTypes.Renamed }, readFolders.Select(f => f.EventTypes).ToArray());
        Assert.Equal("first.log", readFolders[0].LogFileName);
        Assert.Equal("notify", readFolders[1].ExecuteApplication);
        Assert.Equal(new[] { "a.txt", "b.txt" }, readEvents.Select(e => e.FileName));
        Assert.Equal(new[] { "ann", string.Empty }, readEvents.Select(e => e.User));
        Assert.Equal(string.Empty, new EventMessage().ToString());
        folders.Concat(readFolders).ToList().ForEach(f => f.Dispose());
    }

    private static List<T> RoundTrip<T>(List<T> list)
    {
        var serializer = new XmlSerializer(typeof(List<T>));
        var text = new StringWriter();
        serializer.Serialize(text, list);
        return (List<T>) serializer.Deserialize(new StringReader(text.ToString()));
    }

    [Fact]
    public void MalformedFolderListGivesNoFolders()
    {
        Assert.Empty(Config.ParseDirectoryItems("<ArrayOfDirectoryMonitorItem><broken"));
    }
}

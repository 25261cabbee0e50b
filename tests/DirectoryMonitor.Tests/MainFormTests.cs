using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SyroNor.Utils.DirectoryMonitor.Core;
using SyroNor.Utils.DirectoryMonitor.Helpers;
using Xunit;

public class MainFormTests
{
    [Fact]
    public void AddedFolderIsListedWatchedAndSavedAndRemovedAgain()
    {
        string folder = TestSupport.ResetAndMakeFolder();
        using (var form = new MainForm())
        {
            var list = TestSupport.Field<ListView>(form, "lstDirectoryListing");
            TestSupport.Field<TextBox>(form, "txtNewWatchDirectory").Text = folder;

            TestSupport.Call(form, "toolStripButtonAddWatch_Click", form, EventArgs.Empty);

            Assert.Equal(folder, list.Items.Cast<ListViewItem>().Single().Text);
            Assert.True(((DirectoryMonitorItem) list.Items[0].Tag).IsAvailable);
            Assert.Equal(folder, Config.LoadDirectoryItems().Single().DirectoryPath);

            Assert.NotEqual(IntPtr.Zero, list.Handle);
            list.Items[0].Selected = true;
            TestSupport.Call(form, "menuItemRemoveWatchItem_Click", form, EventArgs.Empty);

            Assert.Empty(list.Items);
            Assert.Empty(Config.LoadDirectoryItems());
        }
    }

    [Fact]
    public void EventIsShownInTheLogViewAndBackupLogAndClearedAgain()
    {
        string folder = TestSupport.ResetAndMakeFolder();
        using (var form = new MainForm())
        using (var item = new DirectoryMonitorItem(null, folder))
        {
            var message = new EventMessage { DirectoryPath = folder, EventType = DirectoryMonitorTypes.NewFile, FullPath = Path.Combine(folder, "seen.txt") };
            var output = TestSupport.Field<RichTextBox>(form, "txtOutput");

            Assert.True(form.LogEvent(message, item, true));
            Assert.StartsWith("New", output.Text);
            Assert.Contains(folder, output.Text);
            Assert.Contains("seen.txt", File.ReadAllText(Config.BackupLogPath));

            TestSupport.Call(form, "menuItemClearTrace_Click", form, EventArgs.Empty);

            Assert.Equal(string.Empty, output.Text);
            Assert.Equal(string.Empty, File.ReadAllText(Config.BackupLogPath));
        }
    }

    [Fact]
    public void FolderCheckMarksAMissingFolderAndWatchesItOnceItExists()
    {
        string folder = TestSupport.ResetAndMakeFolder();
        string later = Path.Combine(folder, "later");
        using (var form = new MainForm())
        {
            var list = TestSupport.Field<ListView>(form, "lstDirectoryListing");
            TestSupport.Call(form, "AddNewWatchItem", new DirectoryMonitorItem(form, later), false);
            TestSupport.Call(form, "CheckDirectories", form, EventArgs.Empty);

            Assert.Equal(1, list.Items[0].ImageIndex);

            Directory.CreateDirectory(later);
            TestSupport.Call(form, "CheckDirectories", form, EventArgs.Empty);

            Assert.Equal(0, list.Items[0].ImageIndex);
            Assert.True(((DirectoryMonitorItem) list.Items[0].Tag).IsAvailable);
        }
    }
}

using System;
using System.Windows.Forms;
using SyroNor.Utils.DirectoryMonitor.Core;
using SyroNor.Utils.DirectoryMonitor.Helpers;
using SyroNor.Utils.DirectoryMonitor.Properties;
using Xunit;

public class DialogTests
{
    [Fact]
    public void SettingsDialogStoresOptionsOnOkAndNothingOnCancel()
    {
        TestSupport.ResetAndMakeFolder();
        Settings.Default.AutoUpdateHours = 24;
        using (var dialog = new SettingsDialog())
        {
            TestSupport.Call(dialog, "OnLoad", EventArgs.Empty);
            Assert.True(TestSupport.Field<CheckBox>(dialog, "chkAutoUpdate").Checked);
            TestSupport.Field<CheckBox>(dialog, "chkBackupLog").Checked = false;
            TestSupport.Field<NumericUpDown>(dialog, "numMaxLogSize").Value = 250;
            TestSupport.Field<TextBox>(dialog, "txtExcludePatterns").Text = "*.bak";
            TestSupport.Field<CheckBox>(dialog, "chkBalloon").Checked = true;
            TestSupport.Field<NumericUpDown>(dialog, "numBalloonTimeout").Value = 3;
            TestSupport.Call(TestSupport.Field<Button>(dialog, "btnOk"), "OnClick", EventArgs.Empty);
        }

        Assert.False(Config.IsBackupLogEnabled());
        Assert.Equal(250, Config.GetMaxLogSize());
        Assert.Equal(new[] { "*.bak" }, Config.GetExcludePatterns());
        Assert.Equal(3000, Config.GetBalloonTimeoutMs());
        Assert.Equal(24 * 3600 * 1000, Config.GetAutoUpdateIntervalMs());

        using (var dialog = new SettingsDialog())
        {
            TestSupport.Call(dialog, "OnLoad", EventArgs.Empty);
            Assert.False(TestSupport.Field<CheckBox>(dialog, "chkBackupLog").Checked);
            TestSupport.Field<NumericUpDown>(dialog, "numMaxLogSize").Value = 999;
            TestSupport.Call(TestSupport.Field<Button>(dialog, "btnCancel"), "OnClick", EventArgs.Empty);
        }

        Assert.Equal(250, Config.GetMaxLogSize());
    }

    [Fact]
    public void ItemEditorReturnsANewFolderAndAnEditedOneWithTheirOptions()
    {
        string folder = TestSupport.ResetAndMakeFolder();
        DirectoryMonitorItem item;
        using (var editor = new MonitorItemEditor(null))
        {
            TestSupport.Call(editor, "OnLoad", EventArgs.Empty);
            TestSupport.Field<TextBox>(editor, "directoryPathTextbox").Text = folder;
            TestSupport.Field<CheckBox>(editor, "checkForDeletionsCheckbox").Checked = true;
            TestSupport.Field<CheckBox>(editor, "includeSubdirectoriesCheckbox").Checked = false;
            TestSupport.Field<TextBox>(editor, "executeApplicationTextbox").Text = "touch";
            TestSupport.Field<TextBox>(editor, "executeApplicationParametersTextbox").Text = "{path}.seen";
            TestSupport.Call(TestSupport.Field<Button>(editor, "saveButton"), "OnClick", EventArgs.Empty);
            item = editor.GetItem();
        }

        Assert.Equal(folder, item.DirectoryPath);
        Assert.Equal(DirectoryMonitorTypes.NewFile | DirectoryMonitorTypes.Deleted, item.EventTypes);
        Assert.False(item.IncludeSubdirectories);
        string logFileName = item.GenerateSpecificLogFileName(Config.AppDataDirectory);
        Assert.Equal("touch", item.ExecuteApplication);
        Assert.Equal("{path}.seen", item.ExecuteApplicationParameters);

        string other = TestSupport.ResetAndMakeFolder();
        using (var editor = new MonitorItemEditor(item))
        {
            TestSupport.Call(editor, "OnLoad", EventArgs.Empty);
            Assert.True(TestSupport.Field<CheckBox>(editor, "checkForDeletionsCheckbox").Checked);
            TestSupport.Field<TextBox>(editor, "directoryPathTextbox").Text = other;
            TestSupport.Field<CheckBox>(editor, "checkForNewFilesCheckbox").Checked = false;
            TestSupport.Call(TestSupport.Field<Button>(editor, "saveButton"), "OnClick", EventArgs.Empty);

            Assert.Same(item, editor.GetItem());
        }

        Assert.Equal(other, item.DirectoryPath);
        Assert.Equal(DirectoryMonitorTypes.Deleted, item.EventTypes);
        Assert.Equal(logFileName, item.LogFileName);
    }
}

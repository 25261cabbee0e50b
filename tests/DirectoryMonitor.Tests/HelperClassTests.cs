using System;
using System.Collections.Generic;
using Microsoft.WindowsAPICodePack.Dialogs;
using Xunit;
using Xunit.Abstractions;

public class HelperClassTests
{
    private readonly ITestOutputHelper output;

    public HelperClassTests(ITestOutputHelper output)
    {
        this.output = output;
    }

    /// <summary>
    /// The README's example: an edit box applied to a file dialog, then edited there.
    /// </summary>
    [Fact]
    public void EditBoxExampleReachesTheDialogAndReadsBackWhatWasTyped()
    {
        var dialog = new RecordingDialog();
        var editBox = new EditBoxControl("name", "first text");

        editBox.ApplyTo(dialog);
        output.WriteLine("text reaching the dialog: " + dialog.Texts[editBox.GetId()] + ", enabled: " + editBox.GetEnabled());
        dialog.Texts[editBox.GetId()] = "typed text";

        Assert.Equal("typed text", editBox.GetText());
        editBox.SetText("set text");
        Assert.Equal("set text", dialog.Texts[editBox.GetId()]);
    }

    [Fact]
    public void ItemSelectorAddsItsItemsAndRefusesASelectionOutsideThem()
    {
        var selector = new ItemSelector();
        selector.GetItems().Add(new UIControl("a", "first"));
        selector.GetItems().Add(new UIControl("b", "second"));
        selector.SetSelectedIndex(1);
        var dialog = new RecordingDialog();

        selector.ApplyTo(dialog);

        Assert.Equal(new[] { "first", "second" }, dialog.Items.ToArray());
        Assert.Equal(1, dialog.Selected);

        selector.SetSelectedIndex(5);
        Assert.Throws<IndexOutOfRangeException>(() => selector.ApplyTo(new RecordingDialog()));
    }

    [Fact]
    public void ThumbnailButtonKeepsEachStateInItsOwnFlag()
    {
        using (var button = new ThumbnailToolBar(null, "tip"))
        {
            button.SetEnabled(false);
            button.SetInteractive(true);

            Assert.False(button.IsEnabled());
            Assert.True(button.IsVisible());
            Assert.True(button.IsInteractive());
            Assert.Equal(ThumbButtonFlags.Disabled | ThumbButtonFlags.DismissOnClick, button.ToNativeButton().dwFlags);
            Assert.Equal(ThumbButtonMask.FLAGS | ThumbButtonMask.TOOLTIP, button.ToNativeButton().dwMask);

            button.SetEnabled(true);
            button.SetVisible(false);

            Assert.True(button.IsEnabled());
            Assert.False(button.IsVisible());
            Assert.Equal(ThumbButtonFlags.Hidden | ThumbButtonFlags.DismissOnClick, button.ToNativeButton().dwFlags);
        }
    }

    private sealed class RecordingDialog : IFileDialogCustomize
    {
        public readonly Dictionary<int, string> Texts = new Dictionary<int, string>();
        public readonly List<string> Items = new List<string>();
        public int Selected = -1;

        public void AddEditBox(int id, string text) { Texts[id] = text; }
        public void GetEditBoxText(int id, out string text) { text = Texts[id]; }
        public void SetEditBoxText(int id, string text) { Texts[id] = text; }
        public void AddRadioButtonList(int id) { }
        public void AddControlItem(int id, int itemId, string label) { Items.Add(label); }
        public void SetSelectedControlItem(int id, int itemIndex) { Selected = itemIndex; }
    }
}

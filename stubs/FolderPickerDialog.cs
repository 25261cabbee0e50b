// Stand-in for the Windows shell's common file dialog in folder-picker mode (Vista or later). It
// shows the Windows Forms folder browser, which is what this machine has.
using System;
using System.Windows.Forms;

internal enum DialogOutcome
{
	None,
	Ok,
	Cancel
}

internal sealed class FolderPickerDialog : IDisposable
{
	private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

	public bool IsFolderPicker { get; set; }

	public bool EnsureFileExists { get; set; }

	public bool EnsurePathExists { get; set; }

	public bool AllowNonFileSystemItems { get; set; }

	public string FileName
	{
		get { return dialog.SelectedPath; }
	}

	public DialogOutcome ShowDialog()
	{
		return dialog.ShowDialog() == DialogResult.OK ? DialogOutcome.Ok : DialogOutcome.Cancel;
	}

	public void Dispose()
	{
		dialog.Dispose();
	}
}

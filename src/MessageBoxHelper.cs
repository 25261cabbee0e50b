using System.Windows.Forms;

/// <summary>
/// Message boxes that belong to a window.
/// </summary>
internal static class MessageBoxHelper
{
	public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
	{
		return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton, options);
	}

	/// <summary>
	/// The same box with the caption given first.
	/// </summary>
	public static DialogResult ShowMessageBox(IWin32Window owner, string caption, string text, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, MessageBoxOptions options)
	{
		return Show(owner, text, caption, buttons, icon, defaultButton, options);
	}
}

internal static class ShellVersionCheck
{
	/// <summary>
	/// The shell's folder picker needs Windows Vista (NT 6.0) or later.
	/// </summary>
	public static bool IsVistaOrLater()
	{
		return System.Environment.OSVersion.Platform == System.PlatformID.Win32NT && System.Environment.OSVersion.Version.Major >= 6;
	}
}

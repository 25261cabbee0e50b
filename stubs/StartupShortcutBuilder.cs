// Stand-in for the Windows shell link (.lnk) that starts the program with Windows. The shell link
// is Windows-only: Save writes the link's target, folder, description and icon as plain lines to
// the given path, so the start-up entry is created and removed as a file all the same.
using System;
using System.IO;

internal sealed class StartupShortcutBuilder : IDisposable
{
	public string Path { get; set; }

	public string WorkingDirectory { get; set; }

	public string Description { get; set; }

	public string IconPath { get; set; }

	public void Save(string shortcutPath)
	{
		File.WriteAllLines(shortcutPath, new[] { Path, WorkingDirectory, Description, IconPath });
	}

	public void Dispose()
	{
	}
}

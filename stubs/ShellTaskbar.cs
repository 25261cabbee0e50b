// Stand-ins for the Windows taskbar's thumbnail toolbar types and the shell's property key. The
// taskbar is Windows-only: TaskbarHolder keeps the buttons that reach it for each window.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

[Flags]
public enum ThumbButtonFlags
{
	Enabled = 0,
	Disabled = 1,
	DismissOnClick = 2,
	NoBackground = 4,
	Hidden = 8,
	NonInteractive = 16
}

[Flags]
public enum ThumbButtonMask
{
	BITMAP = 1,
	ICON = 2,
	TOOLTIP = 4,
	FLAGS = 8
}

public struct ThumbButton
{
	public ThumbButtonMask dwMask;
	public uint iId;
	public IntPtr hIcon;
	public string szTip;
	public ThumbButtonFlags dwFlags;
}

public enum HResult
{
	Ok = 0,
	InvalidArguments = unchecked((int)0x80070057)
}

public static class HResultHelper
{
	public static bool Succeeded(HResult result)
	{
		return result >= 0;
	}
}

public class ShellException : Exception
{
	public ShellException(HResult result) : base("Shell call failed: " + result)
	{
		HResult = (int)result;
	}
}

public sealed class TaskbarHolder
{
	private static readonly TaskbarHolder instance = new TaskbarHolder();
	private readonly Dictionary<IntPtr, ThumbButton[]> buttons = new Dictionary<IntPtr, ThumbButton[]>();

	public static TaskbarHolder GetInstance()
	{
		return instance;
	}

	public HResult ThumbBarUpdateButtons(IntPtr windowHandle, uint count, ThumbButton[] newButtons)
	{
		if (windowHandle == IntPtr.Zero || newButtons == null || newButtons.Length < count)
		{
			return HResult.InvalidArguments;
		}
		lock (buttons)
		{
			buttons[windowHandle] = newButtons;
		}
		return HResult.Ok;
	}
}

public sealed class ThumbnailWindow
{
	private readonly IntPtr windowHandle;
	private readonly Control windowsControl;

	public ThumbnailWindow(IntPtr windowHandle, Control windowsControl)
	{
		this.windowHandle = windowHandle;
		this.windowsControl = windowsControl;
	}

	public IntPtr GetWindowHandle()
	{
		return windowHandle;
	}

	public Control GetWindowsControl()
	{
		return windowsControl;
	}
}

public class WindowEventArgs : EventArgs
{
	private readonly IntPtr windowHandle;
	private readonly Control windowsControl;
	private readonly ThumbnailToolBar button;

	public WindowEventArgs(IntPtr windowHandle, ThumbnailToolBar button)
	{
		this.windowHandle = windowHandle;
		this.button = button;
	}

	public WindowEventArgs(Control windowsControl, ThumbnailToolBar button)
	{
		this.windowsControl = windowsControl;
		this.button = button;
	}
}

public enum PropertyValueKind
{
	String,
	Number,
	Flags
}

namespace Microsoft.WindowsAPICodePack.Shell.PropertySystem
{
	public struct PropertyKey
	{
		private readonly Guid formatId;
		private readonly int propertyId;

		public PropertyKey(Guid formatId, int propertyId)
		{
			this.formatId = formatId;
			this.propertyId = propertyId;
		}

		public static bool operator ==(PropertyKey x, PropertyKey y)
		{
			return x.formatId == y.formatId && x.propertyId == y.propertyId;
		}

		public static bool operator !=(PropertyKey x, PropertyKey y)
		{
			return !(x == y);
		}

		public override bool Equals(object obj)
		{
			return obj is PropertyKey && this == (PropertyKey)obj;
		}

		public override int GetHashCode()
		{
			return formatId.GetHashCode() ^ propertyId;
		}
	}
}

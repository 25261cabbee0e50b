// Stand-ins for the Windows shell's customisable file dialog types that the bundled dialog
// controls build on. No native dialog exists here: a control has no parent, and the shell hands
// in IFileDialogCustomize on Windows.
using System.Threading;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
	public interface IFileDialogCustomize
	{
		void AddEditBox(int dwIDCtl, string pszText);
		void GetEditBoxText(int dwIDCtl, out string ppszText);
		void SetEditBoxText(int dwIDCtl, string pszText);
		void AddRadioButtonList(int dwIDCtl);
		void AddControlItem(int dwIDCtl, int dwIDItem, string pszLabel);
		void SetSelectedControlItem(int dwIDCtl, int dwIDItem);
	}

	public interface IInteropCommon
	{
		void RaiseChangeNotification();
	}

	internal static class LocalizedMessages
	{
		internal static string ItemCollectionInvalidIndex()
		{
			return "The index is outside the item collection.";
		}
	}
}

public abstract class DialogControl
{
	private static int nextId = 1;
	protected readonly int fileNameControlId;
	private string text;
	private readonly bool enabled = true;

	protected DialogControl() : this(null)
	{
	}

	protected DialogControl(string name)
	{
		fileNameControlId = Interlocked.Increment(ref nextId);
	}

	protected DialogControl(string name, string text) : this(name)
	{
		this.text = text;
	}

	public int GetId()
	{
		return fileNameControlId;
	}

	public virtual string GetText()
	{
		return text;
	}

	public virtual void SetText(string value)
	{
		text = value;
	}

	public bool GetEnabled()
	{
		return enabled;
	}

	/// <summary>
	/// The native dialog that hosts the control; there is none here.
	/// </summary>
	public object GetParent()
	{
		return null;
	}

	protected void DirtyParent(string propertyName)
	{
	}

	protected void RaiseStateChanged()
	{
	}

	internal abstract void ApplyTo(IFileDialogCustomize dialogCustomize);
}

public class UIControl : DialogControl
{
	public UIControl(string name, string text) : base(name, text)
	{
	}

	internal override void ApplyTo(IFileDialogCustomize dialogCustomize)
	{
	}
}

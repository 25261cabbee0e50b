/*
 * Gives a dialog control a Changed notification backed by a delegate field that is updated without
 * locks. Adding or removing a handler builds a new combined delegate and publishes it with a
 * compare-and-swap. The field starts as one shared empty handler, so RaiseChanged can invoke it
 * with no null check. It fires only while the control is enabled. ApplyTo adds nothing to the
 * dialog.
 */
using System;
using System.Threading;
using Microsoft.WindowsAPICodePack.Dialogs;

public sealed class FileDialogControl : DialogControl
{
	private EventHandler changedHandler;

	private static EventHandler emptyHandler;

	public FileDialogControl(string name) : base(name)
	{
		if (FileDialogControl.emptyHandler == null)
		{
			FileDialogControl.emptyHandler = delegate(object sender, EventArgs e)
			{
			};
		}
		this.changedHandler = FileDialogControl.emptyHandler;
	}

	public void AddChangedHandler(EventHandler handler)
	{
		EventHandler previous;
		EventHandler updated;
		// The loop retries whenever another thread swapped the delegate between the read and the
		// exchange, so no concurrent add is lost.
		do
		{
			previous = this.changedHandler;
			updated = (EventHandler)Delegate.Combine(previous, handler);
		}
		while (Interlocked.CompareExchange(ref this.changedHandler, updated, previous) != previous);
	}

	public void RemoveChangedHandler(EventHandler handler)
	{
		EventHandler previous;
		EventHandler updated;
		do
		{
			previous = this.changedHandler;
			updated = (EventHandler)Delegate.Remove(previous, handler);
		}
		while (Interlocked.CompareExchange(ref this.changedHandler, updated, previous) != previous);
	}

	internal void RaiseChanged()
	{
		if (this.GetEnabled())
		{
			this.changedHandler(this, EventArgs.Empty);
		}
	}

	internal override void ApplyTo(IFileDialogCustomize dialogCustomize)
	{
	}
}

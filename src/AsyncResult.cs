using System;
using System.Threading;

/// <summary>
/// The pending result of DirectoryMonitorService.BeginInvoke. AsyncState carries the delegate's
/// return value once it has run.
/// </summary>
internal sealed class AsyncResult : IAsyncResult
{
	private readonly object syncRoot = new object();
	private ManualResetEvent waitHandle;
	private object result;
	private Exception exception;
	private bool completed;

	public object AsyncState
	{
		get { return result; }
	}

	public WaitHandle AsyncWaitHandle
	{
		get
		{
			lock (syncRoot)
			{
				return waitHandle ?? (waitHandle = new ManualResetEvent(completed));
			}
		}
	}

	public bool CompletedSynchronously
	{
		get { return false; }
	}

	public bool IsCompleted
	{
		get { return completed; }
	}

	/// <summary>
	/// Keeps the first handle: one that a waiter already holds is not replaced.
	/// </summary>
	public void SetWaitHandle(ManualResetEvent handle)
	{
		lock (syncRoot)
		{
			if (waitHandle == null)
			{
				waitHandle = handle;
			}
		}
	}

	public void SetResult(object value)
	{
		result = value;
	}

	public Exception GetException()
	{
		return exception;
	}

	public void SetException(Exception value)
	{
		exception = value;
	}

	public void SetCompleted(bool value)
	{
		lock (syncRoot)
		{
			completed = value;
			if (value && waitHandle != null)
			{
				waitHandle.Set();
			}
		}
	}
}

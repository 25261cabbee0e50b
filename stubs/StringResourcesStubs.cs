// Stand-in: the helpers that StringResources calls. They decode nothing; the program's encoded
// text resource is not part of this project, so StringResources shows each id as its number.
using System;
using System.Text;

internal static partial class StringResources
{
	[Flags]
	internal enum ResourceFlags
	{
		RuntimeCaller = 1,
		NoCaller = 2,
		ForeignCaller = 4,
		OwnCaller = 8
	}
}

/// <summary>
/// Stand-in: a number read from this machine (its name and processor count).
/// </summary>
internal static class MachineFingerprint
{
	internal static long GetFingerprint()
	{
		long hash = 17;
		foreach (byte b in Encoding.UTF8.GetBytes(Environment.MachineName + Environment.ProcessorCount))
		{
			hash = (hash * 31) + b;
		}
		return hash;
	}
}

/// <summary>
/// Stand-in: decodes nothing and hands the bytes back as they came.
/// </summary>
internal static class BufferCodec
{
	internal static byte[] Decode(byte[] key, byte[] data)
	{
		return data;
	}
}

// Stand-in: the sessions, shares and connections of a server come from netapi32 on Windows
// (NetSessionEnum, NetShareEnum, NetConnectionEnum). There is no such call here, so each
// enumeration answers an empty list and the event user is reported as not found.
using System.Collections.Generic;

namespace SyroNor.Utils.NetworkEnumerators
{
	public sealed class NetSession502
	{
		private readonly string userName;
		private readonly string clientName;
		private readonly uint time;

		public NetSession502(string userName, string clientName, uint time)
		{
			this.userName = userName;
			this.clientName = clientName;
			this.time = time;
		}

		public string GetUserName()
		{
			return userName;
		}

		public string GetClientName()
		{
			return clientName;
		}

		public uint GetTime()
		{
			return time;
		}
	}

	public sealed class SharedFolder
	{
		private readonly string path;
		private readonly string userName;

		public SharedFolder(string path, string userName)
		{
			this.path = path;
			this.userName = userName;
		}

		public string GetPath()
		{
			return path;
		}

		public string GetUserName()
		{
			return userName;
		}
	}

	public sealed class ConnectionInfo
	{
		private readonly string netName;
		private readonly string path;
		private readonly int currentUses;

		public ConnectionInfo(string netName, string path, int currentUses)
		{
			this.netName = netName;
			this.path = path;
			this.currentUses = currentUses;
		}

		public string GetNetName()
		{
			return netName;
		}

		public string GetPath()
		{
			return path;
		}

		public int GetCurrentUses()
		{
			return currentUses;
		}
	}

	public static class SessionEnumerator
	{
		public static void EnumerateSessions(string serverName, string userName, out List<NetSession502> sessions)
		{
			sessions = new List<NetSession502>();
		}
	}

	public static class ShareEnumerator
	{
		public static void EnumerateShares(string serverName, string userName, out List<SharedFolder> shares)
		{
			shares = new List<SharedFolder>();
		}
	}

	public static class ConnectionEnumerator
	{
		public static void EnumerateConnections(string serverName, out List<ConnectionInfo> connections)
		{
			connections = new List<ConnectionInfo>();
		}
	}
}

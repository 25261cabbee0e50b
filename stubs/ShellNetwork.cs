// Stand-ins for the Windows network list types that NetworkListInfo and NetworkObject name. The
// network list manager is Windows-only; on Windows it hands in each INetworkConnection.
using System;

public enum ResourceOwner
{
	None,
	Driver,
	Device
}

namespace Microsoft.WindowsAPICodePack.Net
{
	public enum NetworkConnectivity
	{
		Disconnected = 0,
		IPv4NoTraffic = 1,
		IPv6NoTraffic = 2,
		IPv4Subnet = 0x10,
		IPv4LocalNetwork = 0x20,
		IPv4Internet = 0x40,
		IPv6Subnet = 0x100,
		IPv6LocalNetwork = 0x200,
		IPv6Internet = 0x400
	}

	public enum NetworkDomainType
	{
		NonDomainNetwork = 0,
		DomainNetwork = 1,
		DomainAuthenticated = 2
	}

	public interface INetworkConnection
	{
		object GetNetwork();
		Guid GetAdapterId();
		Guid GetConnectionId();
		NetworkConnectivity GetConnectivity();
		NetworkDomainType GetDomainType();
		bool IsConnectedToInternet { get; }
		bool IsConnected { get; }
	}

	public sealed class NetworkDetails
	{
		private readonly object network;

		public NetworkDetails(object network)
		{
			this.network = network;
		}
	}
}

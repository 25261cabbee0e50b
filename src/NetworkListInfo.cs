using System;
using Microsoft.WindowsAPICodePack.Net;

/// <summary>
/// Simple information about a network connection of this computer.
/// </summary>
public sealed class NetworkConnectionWrapper
{
    /// <summary>
    /// Every getter reads through to this connection on each call. Results are current at call
    /// time, and nothing is cached.
    /// </summary>
    private INetworkConnection network;
    internal NetworkConnectionWrapper(INetworkConnection network)
    {
        this.network = network;
    }

    /// <summary>
    /// Gets the Network object associated with the NetworkConnection.
    /// </summary>
    public NetworkDetails GetNetwork()
    {
        // Each call wraps the network in a new NetworkDetails object, so two calls never return
        // the same instance.
        return new NetworkDetails(network.GetNetwork());
    }

    /// <summary>
    /// Gets the ID of the network adapter.
    /// </summary>
    public Guid GetAdapterId()
    {
        return network.GetAdapterId();
    }

    /// <summary>
    /// Gets the ID of the network connection.
    /// </summary>
    public Guid GetConnectionId()
    {
        return network.GetConnectionId();
    }

    /// <summary>
    /// Gets the connectivity state of the network.
    /// </summary>
    public NetworkConnectivity GetConnectivity()
    {
        return network.GetConnectivity();
    }

    /// <summary>
    /// Gets the domain type of the network.
    /// </summary>
    public NetworkDomainType GetDomainType()
    {
        return network.GetDomainType();
    }

    /// <summary>
    /// Gets whether the current network has Internet access.
    /// </summary>
    public bool IsInternetConnected()
    {
        return network.IsConnectedToInternet;
    }

    /// <summary>
    /// Gets whether the current network has network access.
    /// </summary>
    public bool IsConnected()
    {
        return network.IsConnected;
    }
}

public sealed class NetworkChangedEventArgs : EventArgs
{
    private NetworkObject network;
    /// <summary>
    /// The network is fixed at construction, and it can only be read afterwards.
    /// </summary>
    internal NetworkChangedEventArgs(NetworkObject value)
    {
        SetNetwork(value);
    }
    public NetworkObject GetNetwork()
    {
        return network;
    }
    private void SetNetwork(NetworkObject value)
    {
        network = value;
    }
}

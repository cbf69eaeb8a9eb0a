using System;

using BestHTTP.SignalR.JsonEncoders;
using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR
{
    /// <summary>
    /// Parameterless delegate for the OnConnectedDelegate, OnReconnectedDelegate and OnClosedDelegate events.
    /// </summary>
    public delegate void OnClosedDelegate(Connection connection);

    /// <summary>
    /// Parameterless delegate for the OnConnectedDelegate, OnReconnectedDelegate and OnClosedDelegate events.
    /// </summary>
    public delegate void OnConnectedDelegate(Connection connection);

    /// <summary>
    /// Delegate called on all connection level errors.
    /// </summary>
    public delegate void OnErrorDelegate(Connection connection, string error);

    /// <summary>
    /// Called when a message arrives from the server thats not a response for a hub implementation.
    /// </summary>
    /// <param name="connection"></param>
    /// <param name="data"></param>
    public delegate void OnNonHubMessageDelegate(Connection connection, object data);

    /// <summary>
    /// Called just before a <see cref="HTTPRequest"/> sent to the serverside.
    /// </summary>
    public delegate void OnPrepareRequestDelegate(Connection connection, HTTPRequest req, RequestTypes type);

    /// <summary>
    /// Delegate function used in the OnStateChanged event.
    /// </summary>
    public delegate void OnStateChanged(Connection connection, ConnectionStates oldState, ConnectionStates newState);
}

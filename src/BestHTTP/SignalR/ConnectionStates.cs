/*
 * Lifecycle states of a SignalR connection, from Initial to Closed.
 */
using BestHTTP.SignalR.Messages;

namespace BestHTTP.SignalR
{
    public enum ConnectionStates
    {
        Initial,
        Authenticating,
        Negotiating,
        Connecting,
        Connected,
        Reconnecting,
        Closed
    }
}

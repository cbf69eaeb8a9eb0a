namespace BestHTTP.SignalR
{
    /// <summary>
    /// Supported SignalR transports.
    /// </summary>
    public enum TransportTypes
    {
        /// <summary>
        /// Listed in order of preference.
        /// </summary>
        WebSocket,
        ServerSentEvents,

        /// <summary>
        /// Long polling is not supported by this plugin for now!
        /// </summary>
        LongPoll
    }
}

namespace BestHTTP.SignalR
{
    /// <summary>
    /// Specifies the connection's state. 
    /// </summary>
    public enum TransportStates
    {
        /// <summary>
        /// The initial state
        /// </summary>
        Initial,
        
        /// <summary>
        /// The transport is connecting.
        /// </summary>
        Connecting,
        
        /// <summary>
        /// The transport has lost its connection, and is reconnecting now.
        /// </summary>
        Reconnecting,
        
        /// <summary>
        /// The connection is established, and is starting now.
        /// </summary>
        Starting,
        
        /// <summary>
        /// The transport's Start method executed, it's processing the responses.
        /// </summary>
        Started,
        
        /// <summary>
        /// The Close() is called, closing the transport.
        /// </summary>
        Closing,

        /// <summary>
        /// The transport is closed.
        /// </summary>
        Closed
    }
}

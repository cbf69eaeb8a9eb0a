namespace BestHTTP
{
    /// <summary>
    /// List of supported protocols. See http://tools.ietf.org/html/rfc2817
    /// </summary>
    public enum SupportedProtocols 
    {
        /// <summary>
        /// The default when the protocol can't be found from the request.
        /// </summary>
        Unknown,

        /// <summary>
        /// Plain old text base http request-response communication
        /// </summary>
        HTTP,

        /// <summary>
        /// Full-Duplex communication via websocket protocol
        /// </summary>
        WebSocket,

        /// <summary>
        /// Event stream over a long-lived HTTP response.
        /// </summary>
        ServerSentEvents
    }
}

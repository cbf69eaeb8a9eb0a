using BestHTTP.Extensions;

namespace BestHTTP
{
    /// <summary>
    /// Life cycle of a pooled connection.
    /// </summary>
    internal enum HTTPConnectionStates
    {
        Initial,
        Processing,

        Redirected,
        Upgraded,

        /// <summary>
        /// Kept until an upgraded protocol finishes closing.
        /// </summary>
        WaitForProtocolShutdown, // for protocol handling (Upgraded state)

        /// <summary>
        /// It's in the recycle queue, waiting to be removed.
        /// </summary>
        WaitForRecycle,
        Free,

        AbortRequested,
        TimedOut,
        Closed,
    }
}

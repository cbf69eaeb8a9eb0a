namespace BestHTTP
{
    /// <summary>
    /// Different HTTP methods supported by the plugin
    /// </summary>
    public enum HTTPMethods : byte
    {
        /// <summary>
        /// Stored as a byte, so there are at most 256 values.
        /// </summary>
        Get,
        Head,
        Post,
        Put,
        Delete,
        Patch
    }
}

namespace BestHTTP
{
    /// <summary>
    /// A callback responsible to indicate that the HTTP request has been processed fully:
    ///     - Successfully to a server
    ///     - Finished with error
    ///     - Aborted by user
    ///     - Timed out
    /// </summary>
    public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);
}

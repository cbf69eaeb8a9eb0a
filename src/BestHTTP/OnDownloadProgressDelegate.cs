namespace BestHTTP
{
    /// <summary>
    /// A callback that you can use to receive feedback on the progress of the file transfer and streaming back fragments
    /// </summary>
    public delegate void OnDownloadProgressDelegate(HTTPRequest originalRequest, int downloaded, int downloadLength);
}

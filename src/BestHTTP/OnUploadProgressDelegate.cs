namespace BestHTTP
{
    /// <summary>
    /// A callback that you can use to receive feedback on the progress of the file transfer and streaming fragments.
    /// </summary>
    public delegate void OnUploadProgressDelegate(HTTPRequest originalRequest, long uploaded, long uploadLength);
}

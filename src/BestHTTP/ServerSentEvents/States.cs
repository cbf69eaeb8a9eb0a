namespace BestHTTP.ServerSentEvents
{
	/// <summary>
    /// State machine of the <see cref="EventSource"/> object.
    /// </summary>
    public enum States
    {
     	/// <summary>
    	/// The EventSource has been initialized, but not yet opened.
    	/// </summary>
    	Initial,

    	/// <summary>
    	/// The EventSource tries to open the http(s) stream.
    	/// </summary>
    	Connecting,

    	/// <summary>
    	/// The EventSource sucessfully opened and the server sends event messages.
    	/// </summary>
    	Open,

    	/// <summary>
    	/// The stream is closed and the EventSource will retry to open it.
    	/// </summary>
    	Retrying,

    	/// <summary>
    	/// Stream already closed due to an error(headers, networking, etc).
    	/// </summary>
    	Closing,

    	/// <summary>
    	/// A call to the <see cref="EventSource.Close()"/> closed the stream.
    	/// </summary>
    	Closed
    }
}

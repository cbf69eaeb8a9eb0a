namespace BestHTTP.ServerSentEvents
{
	/// <summary>
    /// Every time on receiving a new event, this callback is called. Returning false, will close the EventSource object. 
    /// </summary>
    public delegate bool OnRetryDelegate(EventSource eventSource);
}

namespace BestHTTP.ServerSentEvents
{
	/// <summary>
    /// Error event The code indicating the problem. From this event no new events will be sent by the server until a manually call to the <see cref="EventSource.Open()"/>.
    /// </summary>
    public delegate void OnErrorDelegate(EventSource eventSource, string error);
}

namespace BestHTTP.ServerSentEvents
{
	/// <summary>
    /// Called when an <see cref="States"/> state changed.
    /// </summary>
    public delegate void OnStateChangedDelegate(EventSource eventSource, States oldState, States newState);
}

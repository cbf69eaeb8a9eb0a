namespace BestHTTP.ServerSentEvents
{
    /// <summary>
    /// A connection to a given URL has been established and received a new, unnamed event - an event without an event field.
    /// </summary>
    /// <param name="eventSource"></param>
    /// <param name="message"></param>
    public delegate void OnMessageDelegate(EventSource eventSource, Message message);
}

/*
 * Callback signature that receives only the EventSource raising the event.
 */
namespace BestHTTP.ServerSentEvents
{
    public delegate void OnGeneralEventDelegate(EventSource eventSource);
}

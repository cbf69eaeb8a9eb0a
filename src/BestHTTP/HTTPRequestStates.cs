namespace BestHTTP
{
    /// <summary>
    /// Represents the possible states of a HTTPRequest object.
    /// </summary>
    public enum HTTPRequestStates
    {
        // The request is in it's initial state.
        Initial,

        // The request is in the queue waiting to be processed.
        Queued,

        // The request is being processed at the moment.
        Processing,

        // The request has been processed successfully.
        Finished,

        // The request has finished with an error.
        Error,

        // The request was aborted by the user.
        Aborted,

        // The request has no response from a server in the given time span.
        ConnectionTimedOut,

        // The request hasn't finished in the given time span.
        TimedOut
    }
}

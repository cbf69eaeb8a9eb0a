/*
 * Kinds of SignalR server messages, from KeepAlive to Progress, each with an explicitly fixed
 * numeric value.
 */
namespace BestHTTP.SignalR
{
    /// <summary>
    ///     <remarks>From: https://github.com/SignalR/SignalR/blob/master/src/Microsoft.AspNet.SignalR.Client/Infrastructure/MessageType.cs</remarks>
    /// </summary>
    public enum MessageTypes
    {
        KeepAlive = 0,
        Data = 1,
        Multiple = 2,
        Result = 3,
        Failure = 4,
        MethodCall = 5,
        Progress = 6
    }
}

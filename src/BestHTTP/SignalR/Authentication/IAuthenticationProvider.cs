/*
 * Contract for SignalR authentication: starts authenticating, raises success or failure events,
 * and prepares each request by its type.
 */
namespace BestHTTP.SignalR.Authentication
{
    public interface IAuthenticationProvider
    {
        event OnAuthenticationSuccededDelegate OnAuthenticationSucceded;
        event OnAuthenticationFailedDelegate OnAuthenticationFailed;

        bool IsPreAuthRequired { get; }

        void StartAuthentication();
        void PrepareRequest(HTTPRequest request, RequestTypes type);
    }
}

namespace BestHTTP.SignalR.Authentication
{
    /// <summary>
    /// Called when an authentication successfully ended.
    /// </summary>
    public delegate void OnAuthenticationSuccededDelegate(IAuthenticationProvider provider);

    /// <summary>
    /// Called when the authentication is failed for any reason.
    /// </summary>
    public delegate void OnAuthenticationFailedDelegate(IAuthenticationProvider provider, string reason);
}

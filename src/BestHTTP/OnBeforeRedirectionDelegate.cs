using System;

namespace BestHTTP
{
    /// <summary>
    /// A callback that a user can register. Will be called before every redirect. If the user returns false the plugin will not follow the redirection and will finish processing the request. In this case the request's state will be HTTPRequestStates.Redirected
    /// </summary>
    public delegate bool OnBeforeRedirectionDelegate(HTTPRequest originalRequest, HTTPResponse response, System.Uri redirectUri);
}

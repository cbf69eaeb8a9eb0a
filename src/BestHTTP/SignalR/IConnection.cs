/*
 * Contract for a SignalR connection: exposes negotiation results and the JSON encoder, takes
 * server messages and transport start, reconnect, abort and error notices, builds request URIs,
 * prepares requests and parses response strings.
 */
using System;

using BestHTTP.SignalR.JsonEncoders;

namespace BestHTTP.SignalR
{
    public interface IConnection
    {
        NegotiationData NegotiationResult { get; }
        IJsonEncoder JsonEncoder { get; set; }

        void OnMessage(Messages.IServerMessage msg);

        void TransportStarted();
        void TransportReconnected();
        void TransportAborted();
        void Error(string reason);

        System.Uri BuildUri(RequestTypes type);
        System.Uri BuildUri(RequestTypes type, Transports.TransportBase transport);

        HTTPRequest PrepareRequest(HTTPRequest req, SignalR.RequestTypes type);
        string ParseResponse(string responseStr);
    }
}

// Stand-in for the BestHTTP library's types that the project's BestHTTP files name and call
// nothing of: empty declarations.
namespace BestHTTP
{
    public class HTTPRequest { }
    public class HTTPResponse { }
}

namespace BestHTTP.ServerSentEvents
{
    public class EventSource { }
    public class Message { }
}

namespace BestHTTP.SignalR
{
    public class Connection { }
    public class NegotiationData { }
}

namespace BestHTTP.SignalR.JsonEncoders
{
    public interface IJsonEncoder { }
}

namespace BestHTTP.SignalR.Messages
{
    public interface IServerMessage { }
}

namespace BestHTTP.SignalR.Transports
{
    public class TransportBase { }
}

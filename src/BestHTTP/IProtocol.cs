/*
 * Contract for a protocol handler that reports closure and handles pending events.
 */
namespace BestHTTP
{
    public interface IProtocol
    {
        bool IsClosed { get; }
        void HandleEvents();
    }
}

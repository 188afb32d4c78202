/*
 * Supplies three SignalR timing values, all in whole seconds: server timeout, keep-alive, and
 * handshake timeout.
 */
namespace Core.Utility.Interfaces
{
    public interface IInternalSignalRTimeoutHelperService
    {
        int GetServerTimeoutInSeconds();
        int GetKeepAliveInternalInSeconds();
        int GetHandshakeTimeoutInSeconds();
    }
}

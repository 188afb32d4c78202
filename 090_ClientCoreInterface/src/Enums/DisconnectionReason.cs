/*
 * Enumerates the causes that a proxy error event can report for a disconnection.
 */
namespace Client.Core.Interface.Enums
{
    public enum DisconnectionReason
    {
        Error,
        LostConnection,
        WebAPITimeout,
        ServerStalled,
        CommunicationException,
        TaskCancelled
    }
}

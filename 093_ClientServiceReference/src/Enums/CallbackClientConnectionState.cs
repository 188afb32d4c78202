/*
 * Two states a callback client connection can report: connected or disconnected.
 */
namespace Client.ServiceReference.Enums
{
    public enum CallbackClientConnectionState
    {
        Connected,
        Disconnected
    }
}

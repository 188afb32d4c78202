/*
 * Lists the connection states that a server or wall entry can hold.
 */
namespace Client.Core.Interface.Enums
{
    public enum ConnectionState
    {
        Online,

        Offline,

        Unknown,

        Normal,

        Disconnected,

        Error
    }
}

/*
 * The three states a wall server connection can be in: Disconnected, Connecting and Connected.
 */
namespace Client.Shell.Models
{
    public enum WallConnectionState
    {
        Disconnected,

        Connecting,

        Connected,
    }
}

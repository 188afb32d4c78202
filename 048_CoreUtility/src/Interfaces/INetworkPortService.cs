/*
 * Port helpers working on ushort values, 0 to 65535: pick a random free port, and test use, range
 * and ephemeral status.
 */
namespace Core.Utility.Interfaces
{
    public interface INetworkPortService
    {
        ushort GetRandomFreePortNumber();
        bool PortInUse(ushort port);

        bool IsPortInRange(ushort port);

        bool IsPortEphemeral(ushort port);
    }
}

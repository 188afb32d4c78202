/*
 * Contract for a connection to one wall's server. It is set up with the wall's information and
 * connected asynchronously to get the wall. It can then be disconnected, and it raises an event
 * when its state changes.
 */
namespace Client.Shell.Models
{
    using System;
    using System.Threading.Tasks;
    using Client.Core.Interface.Models;
    using Client.WallController;

    public interface IWallServerConnection
    {
        event EventHandler<WallConnectionStateChangedEventArgs> WallConnectionStateChanged;

        WallConnectionState ConnectionState { get; }

        void Initialise(WallInformation wallInformation);

        Task<IWall> ConnectAsync();

        void Disconnect();
    }
}

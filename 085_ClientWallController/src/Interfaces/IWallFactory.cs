/*
 * Declares a factory that builds an IWall from a server connection and its WallInformation.
 */
using Client.Core.Interface.Models;
using Client.ServiceReference.ServerConnections;

namespace Client.WallController.Interfaces
{
    public interface IWallFactory
    {
        IWall Create(IServerConnection connection, WallInformation wallInformation);
    }
}

/*
 * Exposes the wall and desktop server WebAPI clients, each prepared from a ConnectionInfo by its
 * own Initialise method.
 */
using Client.Cli.WebAPI.DesktopServer;
using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Infrastructure
{
    public interface ICliServiceProxy
    {
        IWallServerWebAPIClient Client { get; }

        IDesktopServerWebAPIClient DesktopServer { get; }

        void InitialiseWall(ConnectionInfo connection);

        void InitialiseDesktop(ConnectionInfo connection);
    }
}

/*
 * Opens a wall connection in a new tab, or brings forward, and if needed reconnects, a tab that is
 * already open for the same address. A missing address or port only raises an error notification.
 * A new tab is added and made active before InitialiseAsync runs, and is removed again whenever
 * the connection does not succeed. In that case the wall information's state is set to Error,
 * except after an unauthorised attempt.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Client.Core.Interface.Enums;
using Client.Core.Interface.Models;
using Client.Core.Interface.Services;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.ServiceReference.Exceptions;
using Client.Shell.ViewModels;

namespace Client.Shell.Services
{
    public class WallConnectionService : IWallConnectionService
    {
        private readonly Func<IWallConnectionViewModel> wallConnectionViewModelFactory;
        private readonly ILocalNotificationService localNotificationService;
        private readonly ITabController tabController;

        public WallConnectionService(
            Func<IWallConnectionViewModel> wallConnectionViewModelFactory, 
            ILocalNotificationService localNotificationService, 
            ITabController tabController)
        {
            this.wallConnectionViewModelFactory = wallConnectionViewModelFactory;
            this.localNotificationService = localNotificationService;
            this.tabController = tabController;
        }

        public async Task AddWallConnectionAsync(WallInformation wallInformation)
        {           
            // check that the server address and port are set
            if (string.IsNullOrEmpty(wallInformation.ServerAddress) ||
                (string.IsNullOrEmpty(wallInformation.Port)))
            {
                PublishConnectionError();
                return;
            }

            // Check if wall is already connected
            IWallConnectionViewModel connectedWall = tabController.WallTabs
                .FirstOrDefault(w => w.WallAddress == wallInformation.Address);

            // Walls are matched on WallAddress against wallInformation.Address; the first tab with
            // the same address is reused.
            if (connectedWall != null)
            {
                // Reconnects only when the wall is neither connected nor already connecting, so a
                // pending connect is not started twice. Either way, the tab becomes active.
                if (!connectedWall.Connected && !connectedWall.IsConnecting)
                {
                    connectedWall.ReconnectCommand.Execute(null);
                }
                tabController.ActiveTabDocument = connectedWall;
                return;
            }

            var wallConnectionViewModel = wallConnectionViewModelFactory();
            // Added before connecting so the user sees the tab while InitialiseAsync runs;
            // AddTabDocument also makes it active.
            tabController.AddTabDocument(wallConnectionViewModel);
            
            bool connectSuccess = false;
            bool unauthorisedConnectionAttempt = false;
            try
            {
                // A false result leaves connectSuccess false, so the error is shown here and the
                // tab is also removed below.
                connectSuccess = await wallConnectionViewModel.InitialiseAsync(wallInformation);
                if (!connectSuccess)
                {
                    PublishConnectionError();
                }
            }
            catch (ServerConnectionFailedException ex)
            {
                // No notification is shown here; the flag only decides below whether the state is
                // set to Error.
                unauthorisedConnectionAttempt = ex.CausedByUnauthorisedConnection;
            }
            catch (ServerOEMMismatchException)
            {
                // Let the user know that they have tried to connect to this server, but the wall won't show because of the version mismatch
                localNotificationService.Show("Application",
                    new SystemNotificationInfo
	                {
		                RawBody = "Server OEM mismatch",
		                RawHeader = "Connection Error",
		                Type = SystemNotificationType.Warning
	                });
            }
	        catch (Exception)
            {
                // The state is set to Error here and again below, because connectSuccess stays
                // false.
                PublishConnectionError();
                wallInformation.State = ConnectionState.Error;
                // unexpected disconnect, so fall through to remove the empty tab
            }
            
            // Every path except a true result from InitialiseAsync reaches this point. For
            // example, after a ServerOEMMismatchException the warning is shown, then the tab is
            // removed and the state becomes Error.
            if (!connectSuccess)
            {
                // if an error occurs here, remove the tab anyway
                tabController.RemoveTabDocument(wallConnectionViewModel);

                if (!unauthorisedConnectionAttempt)
                {
                    // set WAL as errored only if not anunauthorized connection attempt  
                    wallInformation.State = ConnectionState.Error;
                }
            }
        }

        private void PublishConnectionError()
        {
            localNotificationService.Show("SystemNotifications",
                 new SystemNotificationInfo
                 {
                     HeaderId = "0016",
                     BodyId = "0017",
                     HeaderDefaultText = "Connection Failure.",
                     BodyDefaultText = "Failed to connect to server. Server is currently unreachable.",
                     Type = SystemNotificationType.Error,
                 });
        }       

    }

}

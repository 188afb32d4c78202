/*
 * Picks a server on which to open Wall Management and hands that server's connection information
 * to the wall management connection service. The server is taken from the server list's current
 * selection. If nothing is selected, it tries the address saved under the
 * "LastOpenWallManagementServer" user setting, and failing that the first connectible server in
 * the list. The chosen server must report a version match. When no server is found or the versions
 * differ, a system notification is shown and nothing is opened.
 */
using System;
using System.Configuration;
using System.Threading.Tasks;
using Client.Core.Interface.Services;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Shell.ConnectionTab.ViewModels;
using Client.Shell.Services;
using Core.Utility.Interfaces;
using Core.Utility.Services;

namespace Client.Shell.ViewModels
{
    public class OpenOpenWallManagementService : IOpenWallManagementService
    {
        private readonly ILocalNotificationService localNotificationService;
        private readonly IUserSettings userSettings;
        private readonly IPingService pingService;
        private readonly IWallManagementConnectionService wallManagementConnectionService;

        public OpenOpenWallManagementService(ILocalNotificationService localNotificationService,
                                             IUserSettings userSettings,
                                             IPingService pingService,
                                             IWallManagementConnectionService wallManagementConnectionService)
        {
            this.localNotificationService = localNotificationService;
            this.userSettings = userSettings;
            this.pingService = pingService;
            this.wallManagementConnectionService = wallManagementConnectionService;
        }

        /// <summary>
        /// A null result from the lookup means the user has already been shown a notification,
        /// because every null path in GetSuitableServerForManagementTab shows one first, so this
        /// method only needs to return.
        /// </summary>
        public async Task OpenWallManagementAsync(IServerListViewModel serverListViewModel)
        {
            var suitableServer = await GetSuitableServerForManagementTab(serverListViewModel);
            if (suitableServer == null)
            {
                return;
            }

            await wallManagementConnectionService.OpenWallManagementAsync(suitableServer.ServerConnectionInformation);
        }

        /// <summary>
        /// Servers are tried in this order: the selected server, then the last saved Wall
        /// Management server, then the first connectible server. A server from the saved setting is
        /// returned at once because GetLastSelectedWallManagementTab has already checked its
        /// version and pinged it. The version check further down applies only to the selected
        /// server or the fallback server.
        /// </summary>
        private async Task<IServerViewModel> GetSuitableServerForManagementTab(IServerListViewModel serverListViewModel)
        {
            var storedServerViewModelEntry = serverListViewModel.SelectedServer;

            // None selected in the server tab, so we're going to try lookup one earlier
            if (storedServerViewModelEntry == null)
            {
                storedServerViewModelEntry = await GetLastSelectedWallManagementTab(serverListViewModel);
                if (storedServerViewModelEntry != null)
                {
                    return storedServerViewModelEntry;
                }

                // At this point, last connected server doesn't exist or we couldn't connect to it, so just get a random working one (if any are left)
                storedServerViewModelEntry = serverListViewModel.GetFirstConnectibleServerViewModel();

                // Both fallbacks failed, so there is no server to use at all; the notification
                // uses body id "0114" rather than the mismatch text.
                if (storedServerViewModelEntry == null)
                {
                    localNotificationService.Show("SystemNotifications", new SystemNotificationInfo
                    {
                        HeaderId = "0113",
                        BodyId = "0114",
                        HeaderDefaultText = "Wall Management Failed to Open",
                        BodyDefaultText = "Failed to open Wall Management due to there being no servers with a matching version.",
                        Type = SystemNotificationType.Information,
                    });

                    return null;
                }
            }

            // For example, a selected server whose IsVersionMatch is false is not used; the
            // mismatch notification below is shown instead and null is returned.
            if (storedServerViewModelEntry.ServerConnectionInformation.IsVersionMatch)
            {
                return storedServerViewModelEntry;
            }

            // The body default text ends with a "{0}" placeholder, and ExtraBody carries the
            // server's VersionStringComparison text alongside it.
            localNotificationService.Show("SystemNotifications", new SystemNotificationInfo
            {
                HeaderId = "0113",
                BodyId = "0115",
                HeaderDefaultText = "Wall Management Failed to Open",
                BodyDefaultText = "Failed to open Wall Management due to server version mismatch " + "\n" + "{0}",
                Type = SystemNotificationType.Information,
                ExtraBody = new System.Collections.Generic.List<string> { storedServerViewModelEntry.ServerConnectionInformation.VersionStringComparison }
            });

            return null;
        }
        
        /// <summary>
        /// Returns the server at the saved address only if it is in the current list, matches the
        /// version and answers a ping on its server port. Any other outcome returns null so the
        /// caller moves on to its next fallback. A missing setting, which raises
        /// SettingsPropertyNotFoundException, is treated the same as having no saved server.
        /// </summary>
        private async Task<IServerViewModel> GetLastSelectedWallManagementTab(IServerListViewModel serverListViewModel)
        {
            try
            {
                var lastSelectedServerAddress = userSettings.Get<string>("LastOpenWallManagementServer");

                // An empty or whitespace address means no Wall Management server was recorded, so
                // no lookup or ping is attempted.
                if (!string.IsNullOrWhiteSpace(lastSelectedServerAddress))
                {
                    var serverToOpen = serverListViewModel.GetServerViewModelByAddress(lastSelectedServerAddress);

                    // The version check comes before the ping, so a server with a mismatched
                    // version is never pinged. The port is cast to int for the ping call.
                    if (serverToOpen != null && serverToOpen.ServerConnectionInformation.IsVersionMatch)
                    {
                        // try ping
                        var canPingServer = await pingService.PingServerAsync(serverToOpen.ServerAddress,
                                                                              (int)serverToOpen.ServerConnectionInformation.ServerPort);

                        if (canPingServer)
                        {
                            return serverToOpen;
                        }
                    }
                }
            }
            catch (SettingsPropertyNotFoundException)
            {
                // ignore any exceptions because we dont care about the properties name/type(at this point)
            }

            return null;
        }
    }
}

using System;
using System.Linq;
using System.Threading.Tasks;
using Client.Core.Interface.Models;
using Client.Core.Interface.Services;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.ServiceReference.Exceptions;
using Client.WallManagement.ViewModels;
using Core.Utility.Interfaces;

namespace Client.Shell.Services
{
    /// <summary>
    /// Opens the wall management tab for a server, or reuses one if it already exists. A new tab is
    /// added only after its view model connects successfully. Authorisation failures and failed
    /// connections show a toast notification instead, and the address of each successful server is
    /// saved to user settings.
    /// </summary>
    public class WallManagementConnectionService : IWallManagementConnectionService
    {
        private readonly ILocalNotificationService localNotificationService;
        private readonly ITabController tabController;
        private readonly IUserSettings userSettings;
        private readonly Func<IWallManagementViewModel> wallManagementViewModelFunc;

        public WallManagementConnectionService(
            ILocalNotificationService localNotificationService,
            ITabController tabController,
            IUserSettings userSettings,
            Func<IWallManagementViewModel> wallManagementViewModelFunc)
        {
            this.localNotificationService = localNotificationService;
            this.tabController = tabController;
            this.userSettings = userSettings;
            this.wallManagementViewModelFunc = wallManagementViewModelFunc;
        }

        public async Task OpenWallManagementAsync(IServerConnectionInformation serverConnectionInformation)
        {
            // Only the first wall management tab is reused; it is pointed at the new server and
            // brought to the front without reconnecting here.
            var existingTab = tabController.TabDocuments.OfType<IWallManagementViewModel>().FirstOrDefault();
            if (existingTab != null)
            {
                existingTab.SelectedDesktopServer = serverConnectionInformation;
                tabController.ActiveTabDocument = existingTab;
            }
            else
            {
                // A fresh view model comes from the factory delegate each time no tab exists.
                var wallManagementViewModel = wallManagementViewModelFunc();
                var connected = false;
                try
                {
                    connected = await wallManagementViewModel.Initialise(serverConnectionInformation);
                }
                catch (DesktopServerServiceAuthorisationException)
                {
                    // An authorisation failure shows its own toast and returns, so the generic
                    // toast below is not shown as well.
                    DisplayAuthenticationToastNotification(serverConnectionInformation.ServerName);
                    return;
                }
                catch (DesktopServerServiceGeneralConnectionException)
                {
                }

                // A general connection exception leaves connected false, so it reaches the generic
                // toast as an unsuccessful Initialise does. Any other exception propagates to the
                // caller.
                if (!connected)
                {
                    DisplayGenericConnectionToastNotification();
                }
                else
                {
                    // The address is saved only after a successful connection, under the key
                    // LastOpenWallManagementServer.
                    userSettings.Set<string>("LastOpenWallManagementServer", serverConnectionInformation.ServerAddress);
                    tabController.AddTabDocument(wallManagementViewModel);
                }
            }
        }

        private void DisplayAuthenticationToastNotification(string serverName)
        {
            // Header and body IDs select the localised text, and the default texts are fallbacks.
            // The server name is passed again in ExtraBody for the localised body.
            localNotificationService.Show("SystemNotifications", new SystemNotificationInfo
            {
                HeaderId = "0098",
                BodyId = "0104",
                HeaderDefaultText = "Wall Management",
                BodyDefaultText = $"User is not permitted to access Wall Management for '{serverName}'",
                Type = SystemNotificationType.Error,
                ExtraBody = new System.Collections.Generic.List<string> { serverName }
            });
        }

        private void DisplayGenericConnectionToastNotification()
        {
            // This notice uses the Default type and has no extra body values, because no server
            // name is reported.
            localNotificationService.Show("SystemNotifications", new SystemNotificationInfo
            {
                HeaderId = "0098",
                BodyId = "0100",
                HeaderDefaultText = "Wall Management",
                BodyDefaultText = "Failed to connect to Wall Management. Server is currently unreachable.",
                Type = SystemNotificationType.Default
            });
        }
    }
}

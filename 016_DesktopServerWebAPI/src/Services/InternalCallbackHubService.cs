/*
 * Pushes server-side changes to connected wall clients over SignalR and tracks which hub
 * connection belongs to which wall. A static hub context, passed in once at startup through
 * SetHubContext, is shared by every instance. Most sends go through ClientsSafe, which skips the
 * send while that context is still unset. AddConnection and RemoveConnection store or clear a
 * connection id on the wall found in the repository, and a successful connect raises
 * WallConnected. Broadcasts go to all clients, or to all but the caller of the current HTTP
 * request when excludeCurrentWall is set. ConfigReloadRequiredAsync and InitiateShutdownAsync
 * address one wall by its stored connection id.
 */
using global::Core.Utility;
using global::Core.Utility.Interfaces;
using DesktopServer.Core.Infrastructure;
using DesktopServer.Core.Interface.Services;
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Hubs;
using DesktopServer.WebAPI.Interface.Models;
using DesktopServer.WebAPI.Interface.Models.SignalR.Internal;
using DesktopServer.WebAPI.Interface.Services;
using DesktopServer.WebAPI.Models.SignalR.Internal;
using Microsoft.AspNetCore.SignalR;
using NLog;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace DesktopServer.WebAPI.Services
{
    public class InternalCallbackHubService : IInternalCallbackHubService
    {
        #region Fields

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Static, so every instance shares the one context set by SetHubContext. It stays null
        /// until that call, and ClientsSafe checks for that.
        /// </summary>
        private static IHubContext<InternalCallbackHub> callbackHubContext;
        /// <summary>
        /// Supplies the hub connection id of the current HTTP request's caller, which AllExcept
        /// uses to leave out the calling wall.
        /// </summary>
        private readonly IHttpContextAccessorWrapper httpContextAccessorWrapper;
        private readonly IWallRepository wallRepository;

        #endregion

        #region Constructors

        public InternalCallbackHubService(
            IHttpContextAccessorWrapper httpContextAccessorWrapper,
            IWallRepository wallRepository)
        {
            this.httpContextAccessorWrapper = httpContextAccessorWrapper;
            this.wallRepository = wallRepository;
        }

        #endregion

        #region Internal events

        public event EventHandler<WallConnectedEventArgs> WallConnected;

        #endregion

        #region Class methods

        /// <summary>
        ///     This method is called at startup to pass the callback hub context to the SignalR service
        /// </summary>
        internal static void SetHubContext(IHubContext<InternalCallbackHub> callbackHubContext)
        {
            InternalCallbackHubService.callbackHubContext = callbackHubContext;
        }

        /// <summary>
        /// Binds a hub connection to a wall. It throws InvalidOperationException if no wall has the
        /// given id. The id is stored before WallConnected fires, so handlers that reach the wall
        /// through its SignalRConnectionId can already do so.
        /// </summary>
        public void AddConnection(string connectionId, Guid wallId)
        {
            IWall wall = wallRepository.GetWallByWallId(wallId);
            if (wall == null)
            {
                throw new InvalidOperationException("Wall not found");
            }
            Logger.Debug($"Setting SignalRConnectionId for Wall ID {wall.Id} ConnectionId {connectionId}");
            wall.SetSignalRConnectionId(connectionId);
            WallConnected?.Invoke(this, new WallConnectedEventArgs(wall.Id));
        }

        public void RemoveConnection(string connectionId)
        {
            // The wall is found by a linear search over all walls for a matching connection id,
            // and the first match wins.
            IWall wall = wallRepository.Walls.FirstOrDefault(w => w.SignalRConnectionId == connectionId);
            if (wall != null)
            {
                Logger.Debug($"Clearing SignalRConnectionId for Wall ID {wall.Id} ConnectionId {connectionId}");
                wall.ClearSignalRConnectionId();
            }
            else
            {
                // An unknown connection id is not an error. It only pauses an attached debugger
                // and logs a warning, then the method returns normally.
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Warn("Wall disconnected that wasn't previously connected");
            }
        }

        #region AlarmRaisedAsync

        public async Task AlarmRaisedAsync(string host, ushort port)
        {
            AlarmRaisedDto dto = new AlarmRaisedDto { Host = host, Port = port };
            // The payload is sent to every connected client under the method name "AlarmRaised".
            await ClientsSafe(clients => clients.All.SendAsync("AlarmRaised", dto));
        }

        #endregion

        #region ConfigReloadRequiredAsync

        public async Task ConfigReloadRequiredAsync(IWall wall, bool forceTopologyChange)
        {
            ConfigReloadRequiredDto dto = new ConfigReloadRequiredDto
            {
                ForceTopologyChange = forceTopologyChange
            };
            // Only the one wall's connection receives the payload, so the wall must have gone
            // through AddConnection for its SignalRConnectionId to be set.
            await ClientsSafe(clients => clients.Client(wall.SignalRConnectionId).SendAsync("ConfigReloadRequired", dto));
        }

        #endregion

        #region ProviderConfigReloadRequiredAsync

        public async Task ProviderConfigReloadRequiredAsync()
        {
            // Sends under a method name with no payload, so clients get a bare signal.
            await ClientsSafe(clients => clients.All.SendAsync("ProviderConfigReloadRequired"));
        }

        #endregion

        #region GlobalConfigReloadRequiredAsync

        public async Task GlobalConfigReloadRequiredAsync()
        {
            await ClientsSafe(clients => clients.All.SendAsync("GlobalConfigReloadRequired"));
        }

        #endregion

        #region Source Definitions

        /// <summary>
        /// excludeCurrentWall defaults to false here. With it set, the wall whose HTTP request
        /// triggered the change is skipped, because it already knows about the change.
        /// </summary>
        public async Task GlobalSourceDefinitionAddedAsync(string sourceDefinitionDatabaseId, bool excludeCurrentWall = false)
        {
            GlobalSourceDefinitionAddedDto dto = new GlobalSourceDefinitionAddedDto
            {
                SourceDefinitionDatabaseId = sourceDefinitionDatabaseId
            };
            if (excludeCurrentWall)
            {
                // The lambda reads the connection id only when ClientsSafe invokes it, so no
                // request context is touched while the hub context is unset.
                await ClientsSafe(clients => clients.AllExcept(httpContextAccessorWrapper.ConnectionId).SendAsync("GlobalSourceDefinitionAdded", dto));
            }
            else
            {
                await ClientsSafe(clients => clients.All.SendAsync("GlobalSourceDefinitionAdded", dto));
            }
        }

        /// <summary>
        /// Same pattern as the add case, differing only in the payload type and the client method
        /// name.
        /// </summary>
        public async Task GlobalSourceDefinitionUpdatedAsync(string sourceDefinitionDatabaseId, bool excludeCurrentWall = false)
        {
            GlobalSourceDefinitionUpdatedDto dto = new GlobalSourceDefinitionUpdatedDto
            {
                SourceDefinitionDatabaseId = sourceDefinitionDatabaseId
            };
            if (excludeCurrentWall)
            {
                await ClientsSafe(clients => clients.AllExcept(httpContextAccessorWrapper.ConnectionId).SendAsync("GlobalSourceDefinitionUpdated", dto));
            }
            else
            {
                await ClientsSafe(clients => clients.All.SendAsync("GlobalSourceDefinitionUpdated", dto));
            }
        }

        /// <summary>
        /// Deletion sends the definition's Guid instead of the database id string that the add and
        /// update cases carry.
        /// </summary>
        public async Task GlobalSourceDefinitionDeletedAsync(Guid sourceDefinitionId, bool excludeCurrentWall = false)
        {
            GlobalSourceDefinitionDeletedDto dto = new GlobalSourceDefinitionDeletedDto
            {
                SourceDefinitionId = sourceDefinitionId
            };
            if (excludeCurrentWall)
            {
                await ClientsSafe(clients => clients.AllExcept(httpContextAccessorWrapper.ConnectionId).SendAsync("GlobalSourceDefinitionDeleted", dto));
            }
            else
            {
                await ClientsSafe(clients => clients.All.SendAsync("GlobalSourceDefinitionDeleted", dto));
            }
        }

        #endregion

        #region BannerDefinitions

        /// <summary>
        /// Banner definitions follow the same all-or-all-but-caller pattern as source definitions.
        /// </summary>
        public async Task GlobalBannerDefinitionAddedAsync(string bannerDefinitionDatabaseId, bool excludeCurrentWall = false)
        {
            GlobalBannerDefinitionAddedDto dto = new GlobalBannerDefinitionAddedDto
            {
                BannerDefinitionDatabaseId = bannerDefinitionDatabaseId
            };
            if (excludeCurrentWall)
            {
                await ClientsSafe(clients => clients.AllExcept(httpContextAccessorWrapper.ConnectionId).SendAsync("GlobalBannerDefinitionAdded", dto));
            }
            else
            {
                await ClientsSafe(clients => clients.All.SendAsync("GlobalBannerDefinitionAdded", dto));
            }
        }

        public async Task GlobalBannerDefinitionUpdatedAsync(string bannerDefinitionDatabaseId, bool excludeCurrentWall = false)
        {
            GlobalBannerDefinitionUpdatedDto dto = new GlobalBannerDefinitionUpdatedDto
            {
                BannerDefinitionDatabaseId = bannerDefinitionDatabaseId
            };
            if (excludeCurrentWall)
            {
                await ClientsSafe(clients => clients.AllExcept(httpContextAccessorWrapper.ConnectionId).SendAsync("GlobalBannerDefinitionUpdated", dto));

            }
            else
            {
                await ClientsSafe(clients => clients.All.SendAsync("GlobalBannerDefinitionUpdated", dto));
            }
        }

        public async Task GlobalBannerDefinitionDeletedAsync(Guid bannerDefinitionId, bool excludeCurrentWall = false)
        {
            GlobalBannerDefinitionDeletedDto dto = new GlobalBannerDefinitionDeletedDto
            {
                BannerDefinitionId = bannerDefinitionId
            };
            if (excludeCurrentWall)
            {
                await ClientsSafe(clients => clients.AllExcept(httpContextAccessorWrapper.ConnectionId).SendAsync("GlobalBannerDefinitionDeleted", dto));
            }
            else
            {
                await ClientsSafe(clients => clients.All.SendAsync("GlobalBannerDefinitionDeleted", dto));
            }
        }

        #endregion

        #region FavouriteDefinitions

        /// <summary>
        /// The database id string is copied into a property named FavouriteDefinitionId.
        /// </summary>
        public async Task GlobalFavouriteDefinitionAddedAsync(string favouriteDefinitionDatabaseId, bool excludeCurrentWall = false)
        {
            GlobalFavouriteDefinitionAddedDto dto = new GlobalFavouriteDefinitionAddedDto
            {
                FavouriteDefinitionId = favouriteDefinitionDatabaseId
            };
            if (excludeCurrentWall)
            {
                await ClientsSafe(clients => clients.AllExcept(httpContextAccessorWrapper.ConnectionId).SendAsync("GlobalFavouriteDefinitionAdded", dto));
            }
            else
            {
                await ClientsSafe(clients => clients.All.SendAsync("GlobalFavouriteDefinitionAdded", dto));
            }
        }

        /// <summary>
        /// Favourites have no updated notification, only added and deleted.
        /// </summary>
        public async Task GlobalFavouriteDefinitionDeletedAsync(Guid favouriteDefinitionId, bool excludeCurrentWall = false)
        {
            GlobalFavouriteDefinitionDeletedDto dto = new GlobalFavouriteDefinitionDeletedDto
            {
                FavouriteDefinitionId = favouriteDefinitionId
            };
            if (excludeCurrentWall)
            {
                await ClientsSafe(clients => clients.AllExcept(httpContextAccessorWrapper.ConnectionId).SendAsync("GlobalFavouriteDefinitionDeleted", dto));
            }
            else
            {
                await ClientsSafe(clients => clients.All.SendAsync("GlobalFavouriteDefinitionDeleted", dto));
            }
        }

        #endregion

        #region InitiateShutdownAsync

        /// <summary>
        /// Unlike the other sends, this one bypasses ClientsSafe and uses the static context
        /// directly, so SetHubContext must have run before it is called.
        /// </summary>
        public async Task InitiateShutdownAsync(IWall wall)
        {
            await callbackHubContext.Clients.Client(wall.SignalRConnectionId).SendAsync("InitiateShutdown");
        }

        #endregion

        #region Templates

        /// <summary>
        /// Always leaves out the calling wall, with no flag to include it.
        /// </summary>
        public async Task TemplateDeletedAsync(Guid templateId)
        {
            TemplateDeletedByAnotherWallDto templatesDeletedDto = new TemplateDeletedByAnotherWallDto { TemplateId = templateId };
            await ClientsSafe(clients => clients.AllExcept(httpContextAccessorWrapper.ConnectionId).SendAsync("TemplateDeletedByAnotherWallDto", templatesDeletedDto));
        }

        /// <summary>
        /// Unlike the definition methods, excludeCurrentWall defaults to true here, so the calling
        /// wall is skipped unless the caller asks otherwise.
        /// </summary>
        public async Task TemplateAddedAsync(Guid templateId, bool excludeCurrentWall = true)
        {
            TemplateAddedByAnotherWallDto templatesAddedDto = new TemplateAddedByAnotherWallDto { TemplateId = templateId };
            if (excludeCurrentWall)
            {
                await ClientsSafe(clients => clients.AllExcept(httpContextAccessorWrapper.ConnectionId).SendAsync("TemplateAddedByAnotherWallDto", templatesAddedDto));
            }
            else
            {
                await ClientsSafe(clients => clients.All.SendAsync("TemplateAddedByAnotherWallDto", templatesAddedDto));
            }
        }

        /// <summary>
        /// Always leaves out the calling wall, like the delete case.
        /// </summary>
        public async Task TemplateUpdatedAsync(Guid templateId)
        {
            TemplateUpdatedByAnotherWallDto templateChangedDto = new TemplateUpdatedByAnotherWallDto { TemplateId = templateId };
            await ClientsSafe(clients => clients.AllExcept(httpContextAccessorWrapper.ConnectionId).SendAsync("TemplateUpdatedByAnotherWallDto", templateChangedDto));
        }

        /// <summary>
        /// Runs the send callback against the shared hub clients. While the context is null, it
        /// returns a completed Task instead, so messages sent before startup finishes are dropped
        /// and no exception is raised.
        /// </summary>
        private static Task ClientsSafe(Func<IHubClients, Task> clients)
        {
            return callbackHubContext == null ? Task.FromResult(true) : clients(callbackHubContext.Clients);
        }

        #endregion

        #endregion
    }
}

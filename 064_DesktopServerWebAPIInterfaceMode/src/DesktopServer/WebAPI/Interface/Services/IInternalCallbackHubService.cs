/*
 * Declares notifications sent among walls: alarms, config reload requests, shutdown, and templates
 * and global source, banner and favourite definitions being added, updated or deleted. It also
 * keeps a connection map: AddConnection pairs a connection id string with a wall Guid, and
 * RemoveConnection takes only the connection id. WallConnected reports a wall through
 * WallConnectedEventArgs, which carries only that wall's Guid. Each notification returns a Task.
 */
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models;
using DesktopServer.WebAPI.Interface.Models.SignalR.Internal;
using System;
using System.Threading.Tasks;

namespace DesktopServer.WebAPI.Interface.Services
{
	public interface IInternalCallbackHubService
	{
		event EventHandler<WallConnectedEventArgs> WallConnected;

		Task AlarmRaisedAsync(string host, ushort port);
		Task ConfigReloadRequiredAsync(IWall wall, bool forceTopologyChange);
    Task ProviderConfigReloadRequiredAsync();
		Task GlobalConfigReloadRequiredAsync();
		/// <summary>
		/// The added and updated methods name a definition by its database id string, while the
		/// deleted methods take a Guid. excludeCurrentWall defaults to false for every definition
		/// method.
		/// </summary>
		Task GlobalSourceDefinitionAddedAsync(string sourceDefinitionDatabaseId, bool excludeCurrentWall = false);
		Task GlobalSourceDefinitionUpdatedAsync(string sourceDefinitionDatabaseId, bool excludeCurrentWall = false);
		Task GlobalSourceDefinitionDeletedAsync(Guid sourceDefinitionId, bool excludeCurrentWall = false);
		Task InitiateShutdownAsync(IWall wall);

		void AddConnection(string connectionId, Guid wallId);
		void RemoveConnection(string connectionId);
		Task TemplateUpdatedAsync(Guid templateId);
		/// <summary>
		/// Unlike the definition methods, excludeCurrentWall defaults to true here. Update and
		/// delete take no such flag.
		/// </summary>
		Task TemplateAddedAsync(Guid templateId, bool excludeCurrentWall = true);
		Task TemplateDeletedAsync(Guid templateId);
		Task GlobalBannerDefinitionAddedAsync(string bannerDefinitionDatabaseId, bool excludeCurrentWall = false);
		Task GlobalBannerDefinitionUpdatedAsync(string bannerDefinitionDatabaseId, bool excludeCurrentWall = false);
		Task GlobalBannerDefinitionDeletedAsync(Guid bannerDefinitionId, bool excludeCurrentWall = false);
		Task GlobalFavouriteDefinitionAddedAsync(string favouriteDefinitionDatabaseId, bool excludeCurrentWall = false);
		Task GlobalFavouriteDefinitionDeletedAsync(Guid favouriteDefinitionId, bool excludeCurrentWall = false);
	}
}

/*
 * Async contract for calls to the desktop server: connecting, spreading changes to global source,
 * banner and favourite definitions and to templates, updating a wall's frames and default layout,
 * reading and setting display power state and level, checking for active alarms and opening a
 * port. Additions and updates name an item by a database id string, while deletions and template
 * calls use a Guid. Power setters return a DisplayError value instead of a DTO. PowerLevel and
 * PowerState are aliases for enums from two different namespaces.
 */
namespace Server.ServiceReference
{
	using System;
	using System.Threading.Tasks;
	using Server.ServiceReference.WebAPI.DesktopServer;
	using PowerLevel = global::Shared.Data.Enums.PowerLevel;
	using PowerState = global::Server.WebAPI.Interface.Models.Enums.PowerState;

	public interface IDesktopServerClient
	{
		Task ConnectAsync();

		Task ProcessAddedGlobalSourceDefinitionAsync(string sourceDefinitionDatabaseId);
		Task ProcessDeletedGlobalSourceDefinitionAsync(Guid sourceDefinitionId);
		/// <summary>
		/// handleException defaults to true when the caller leaves it out.
		/// </summary>
		Task ProcessUpdatedGlobalSourceDefinitionAsync(string sourceDefinitionDatabaseId, bool handleException = true);

		Task UpdateWallFrames(Guid wallId, UpdateWallFrameRequest updateWallRequest);

		Task UpdateDefaultLayout(Guid wallId, UpdateWallDefaultLayoutRequest updateDefaultLayoutRequest);

		Task<DisplayControlPowerStateDto> GetPowerStateAsync(Guid wallId);

		/// <summary>
		/// The DisplayError result can report a partial outcome, such as
		/// OperationFailedForOneOrMoreDisplays.
		/// </summary>
		Task<DisplayError> SetPowerStateAsync(Guid wallId, PowerState newState);

		Task<DisplayControlPowerLevelDto> GetPowerLevelAsync(Guid wallId);

		Task<DisplayError> SetPowerLevelAsync(Guid wallId, PowerLevel newLevel);

		Task SetLastOpenLayoutIdAsync(Guid wallId, Guid layoutId);

		Task<AlarmRaisedDto> CheckForActiveAlarmsAsync();
		Task ProcessAddedTemplateAsync(Guid templateId);
		Task ProcessDeletedTemplateAsync(Guid templateId);
		Task ProcessUpdatedTemplateAsync(Guid templateId);

		Task ProcessAddedGlobalBannerDefinitionAsync(string bannerDefinitionDatabaseId);
		Task ProcessDeletedGlobalBannerDefinitionAsync(Guid bannerDefinitionId);
		Task ProcessUpdatedGlobalBannerDefinitionAsync(string bannerDefinitionDatabaseId);

		Task ProcessAddedGlobalFavouriteDefinitionAsync(string favouriteDefinitionDatabaseId);
		Task ProcessDeletedGlobalFavouriteDefinitionAsync(Guid favouriteDefinitionId);

		Task OpenQuantStreamPort(ushort port);
	}
}

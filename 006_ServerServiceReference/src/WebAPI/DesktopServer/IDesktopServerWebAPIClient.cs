// The desktop server's Web API as the wall server calls it: one method a route of the desktop server's controllers.
namespace Server.ServiceReference.WebAPI.DesktopServer
{
	using System = global::System;

	public interface IDesktopServerWebAPIClient
	{
		System.Threading.Tasks.Task<AlarmRaisedDto> ApiV1DiagSuiteCheckForActiveAlarmsAsync();

		System.Threading.Tasks.Task<DisplayControlPowerStateDto> ApiV1DisplayControlWallGetPowerStateAsync(System.Guid wallId);

		System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetPowerStateAsync(System.Guid wallId, SetWallPowerStateRequest request);

		System.Threading.Tasks.Task<DisplayControlPowerLevelDto> ApiV1DisplayControlWallGetPowerLevelAsync(System.Guid wallId);

		System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetPowerLevelAsync(System.Guid wallId, SetWallPowerLevelRequest request);

		System.Threading.Tasks.Task ApiV1WallsUpdateFrameAsync(System.Guid wallId, UpdateWallFrameRequest request);

		System.Threading.Tasks.Task ApiV1WallsUpdateDefaultLayoutAsync(System.Guid wallId, UpdateWallDefaultLayoutRequest request);

		System.Threading.Tasks.Task ApiInternalAssetProcessAddedGlobalBannerAsync(string bannerDefinitionDatabaseId);

		System.Threading.Tasks.Task ApiInternalAssetProcessDeletedGlobalBannerAsync(System.Guid bannerDefinitionId);

		System.Threading.Tasks.Task ApiInternalAssetProcessUpdatedGlobalBannerAsync(string bannerDefinitionDatabaseId);

		System.Threading.Tasks.Task ApiInternalAssetProcessAddedGlobalFavouriteAsync(string favouriteDefinitionDatabaseId);

		System.Threading.Tasks.Task ApiInternalAssetProcessDeletedGlobalFavouriteAsync(System.Guid favouriteDefinitionId);

		System.Threading.Tasks.Task ApiInternalSourcesProcessAddedGlobalAsync(string sourceDefinitionDatabaseId);

		System.Threading.Tasks.Task ApiInternalSourcesProcessDeletedGlobalAsync(System.Guid sourceDefinitionId);

		System.Threading.Tasks.Task ApiInternalSourcesProcessUpdatedGlobalAsync(string sourceDefinitionDatabaseId);

		System.Threading.Tasks.Task ApiInternalSourcesOpenQuantStreamPortAsync(ushort port);

		System.Threading.Tasks.Task ApiInternalTemplateAddAsync(AddTemplateRequest addTemplateRequest);

		System.Threading.Tasks.Task ApiInternalTemplateDeleteAsync(DeleteTemplateRequest deleteTemplateRequest);

		System.Threading.Tasks.Task ApiInternalTemplateUpdateAsync(UpdateTemplateRequest updateTemplateRequest);

		System.Threading.Tasks.Task ApiInternalWallsSetLastOpenLayoutAsync(System.Guid wallId, SetLastOpenLayoutRequest request);
	}
}

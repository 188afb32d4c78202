#pragma warning disable 1591

namespace Client.ServiceReference.WebAPI.DesktopServer
{
    using System;
    using Client.ServiceReference.DataTransferObjects.SignalR;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Net.Http.Headers;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.6.2.0 (NJsonSchema v10.1.23.0 (Newtonsoft.Json v11.0.0.0))")]
    public interface IDesktopServerWebAPIClient
    {
        System.Threading.Tasks.Task<AlarmRaisedDto> ApiV1DiagSuiteCheckForActiveAlarmsAsync();

        System.Threading.Tasks.Task<AlarmRaisedDto> ApiV1DiagSuiteCheckForActiveAlarmsAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DisplayMemorySlotsDto> ApiV1DisplayControlWallDisplayMemorySlotsAsync(System.Guid wallId);

        System.Threading.Tasks.Task<DisplayMemorySlotsDto> ApiV1DisplayControlWallDisplayMemorySlotsAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1DisplayControlWallSetDisplayMemorySlotAsync(System.Guid wallId, SetDisplayMemorySlotRequest request);

        System.Threading.Tasks.Task ApiV1DisplayControlWallSetDisplayMemorySlotAsync(System.Guid wallId, SetDisplayMemorySlotRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DisplayControlPowerStateDto> ApiV1DisplayControlWallGetPowerStateAsync(System.Guid wallId);

        System.Threading.Tasks.Task<DisplayControlPowerStateDto> ApiV1DisplayControlWallGetPowerStateAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetPowerStateAsync(System.Guid wallId, SetWallPowerStateRequest request);

        System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetPowerStateAsync(System.Guid wallId, SetWallPowerStateRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DisplayControlPowerLevelDto> ApiV1DisplayControlWallGetPowerLevelAsync(System.Guid wallId);

        System.Threading.Tasks.Task<DisplayControlPowerLevelDto> ApiV1DisplayControlWallGetPowerLevelAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetPowerLevelAsync(System.Guid wallId, SetWallPowerLevelRequest request);

        System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetPowerLevelAsync(System.Guid wallId, SetWallPowerLevelRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DisplayControlBrightnessDto> ApiV1DisplayControlWallGetBrightnessAsync(System.Guid wallId);

        System.Threading.Tasks.Task<DisplayControlBrightnessDto> ApiV1DisplayControlWallGetBrightnessAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetBrightnessAsync(System.Guid wallId, SetWallBrightnessRequest request);

        System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetBrightnessAsync(System.Guid wallId, SetWallBrightnessRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DisplayControlContrastDto> ApiV1DisplayControlWallGetContrastAsync(System.Guid wallId);

        System.Threading.Tasks.Task<DisplayControlContrastDto> ApiV1DisplayControlWallGetContrastAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetContrastAsync(System.Guid wallId, SetWallContrastRequest request);

        System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetContrastAsync(System.Guid wallId, SetWallContrastRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DesktopServerInformationDto> ApiV1ServerInformationAsync();

        System.Threading.Tasks.Task<DesktopServerInformationDto> ApiV1ServerInformationAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1ServerScheduleTaskAsync(ScheduleTaskRequest request);

        System.Threading.Tasks.Task ApiV1ServerScheduleTaskAsync(ScheduleTaskRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<FreePortsDto> ApiV1ServerFreePortsAsync();

        System.Threading.Tasks.Task<FreePortsDto> ApiV1ServerFreePortsAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<int> ApiV1ServerNextWallColorIndexAsync();

        System.Threading.Tasks.Task<int> ApiV1ServerNextWallColorIndexAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<string> ApiV1ServerOemAsync();

        System.Threading.Tasks.Task<string> ApiV1ServerOemAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<CombinedCallbackDto> SignalrAsync();

        System.Threading.Tasks.Task<CombinedCallbackDto> SignalrAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.Generic.List<WallDto>> ApiV1WallsGetAsync();

        System.Threading.Tasks.Task<System.Collections.Generic.List<WallDto>> ApiV1WallsGetAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<System.Collections.Generic.List<WallDto>> ApiV1WallsDeletedAsync();

        System.Threading.Tasks.Task<System.Collections.Generic.List<WallDto>> ApiV1WallsDeletedAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<WallDto> ApiV1WallsGetAsync(System.Guid wallId);

        System.Threading.Tasks.Task<WallDto> ApiV1WallsGetAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallsDeleteAsync(System.Guid wallId);

        System.Threading.Tasks.Task ApiV1WallsDeleteAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallsCreateAsync(UpdateWallRequest request);

        System.Threading.Tasks.Task ApiV1WallsCreateAsync(UpdateWallRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallsUpdateAsync(System.Guid wallId, UpdateWallRequest request);

        System.Threading.Tasks.Task ApiV1WallsUpdateAsync(System.Guid wallId, UpdateWallRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallsUpdateFrameAsync(System.Guid wallId, UpdateWallFrameRequest request);

        System.Threading.Tasks.Task ApiV1WallsUpdateFrameAsync(System.Guid wallId, UpdateWallFrameRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallsUpdateDefaultLayoutAsync(System.Guid wallId, UpdateWallDefaultLayoutRequest request);

        System.Threading.Tasks.Task ApiV1WallsUpdateDefaultLayoutAsync(System.Guid wallId, UpdateWallDefaultLayoutRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallsPurgeAsync(System.Guid wallId);

        System.Threading.Tasks.Task ApiV1WallsPurgeAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallsStartAsync(System.Guid wallId);

        System.Threading.Tasks.Task ApiV1WallsStartAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallsStopAsync(System.Guid wallId);

        System.Threading.Tasks.Task ApiV1WallsStopAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallsAutoCreateFromDisplayGroupsAsync(AutoCreateWallsFromDisplayGroupsRequest request);

        System.Threading.Tasks.Task ApiV1WallsAutoCreateFromDisplayGroupsAsync(AutoCreateWallsFromDisplayGroupsRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalAssetProcessAddedGlobalBannerAsync(string bannerDefinitionDatabaseId);

        System.Threading.Tasks.Task ApiInternalAssetProcessAddedGlobalBannerAsync(string bannerDefinitionDatabaseId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalAssetProcessDeletedGlobalBannerAsync(System.Guid? bannerDefinitionId);

        System.Threading.Tasks.Task ApiInternalAssetProcessDeletedGlobalBannerAsync(System.Guid? bannerDefinitionId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalAssetProcessUpdatedGlobalBannerAsync(string bannerDefinitionDatabaseId);

        System.Threading.Tasks.Task ApiInternalAssetProcessUpdatedGlobalBannerAsync(string bannerDefinitionDatabaseId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalAssetProcessAddedGlobalFavouriteAsync(string favouriteDefinitionDatabaseId);

        System.Threading.Tasks.Task ApiInternalAssetProcessAddedGlobalFavouriteAsync(string favouriteDefinitionDatabaseId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalAssetProcessDeletedGlobalFavouriteAsync(System.Guid? favouriteDefinitionId);

        System.Threading.Tasks.Task ApiInternalAssetProcessDeletedGlobalFavouriteAsync(System.Guid? favouriteDefinitionId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<CombinedInternalCallbackDto> ApiInternalInternalsignalrAsync();

        System.Threading.Tasks.Task<CombinedInternalCallbackDto> ApiInternalInternalsignalrAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalSourcesProcessAddedGlobalAsync(string sourceDefinitionDatabaseId);

        System.Threading.Tasks.Task ApiInternalSourcesProcessAddedGlobalAsync(string sourceDefinitionDatabaseId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalSourcesProcessDeletedGlobalAsync(System.Guid? sourceDefinitionId);

        System.Threading.Tasks.Task ApiInternalSourcesProcessDeletedGlobalAsync(System.Guid? sourceDefinitionId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalSourcesProcessUpdatedGlobalAsync(string sourceDefinitionDatabaseId);

        System.Threading.Tasks.Task ApiInternalSourcesProcessUpdatedGlobalAsync(string sourceDefinitionDatabaseId, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalSourcesOpenQuantStreamPortAsync(System.Int32? port);

        System.Threading.Tasks.Task ApiInternalSourcesOpenQuantStreamPortAsync(System.Int32? port, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalTemplateAddAsync(AddTemplateRequest addTemplateRequest);

        System.Threading.Tasks.Task ApiInternalTemplateAddAsync(AddTemplateRequest addTemplateRequest, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalTemplateDeleteAsync(DeleteTemplateRequest deleteTemplateRequest);

        System.Threading.Tasks.Task ApiInternalTemplateDeleteAsync(DeleteTemplateRequest deleteTemplateRequest, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalTemplateUpdateAsync(UpdateTemplateRequest updateTemplateRequest);

        System.Threading.Tasks.Task ApiInternalTemplateUpdateAsync(UpdateTemplateRequest updateTemplateRequest, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiInternalWallsSetLastOpenLayoutAsync(System.Guid wallId, SetLastOpenLayoutRequest request);

        System.Threading.Tasks.Task ApiInternalWallsSetLastOpenLayoutAsync(System.Guid wallId, SetLastOpenLayoutRequest request, System.Threading.CancellationToken cancellationToken);
    }
}

#pragma warning restore 1591

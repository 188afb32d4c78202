// The wall server's generated Web API client interface: the calls that the client's service proxy and
// wall management make, answered with the DTOs of this namespace and, for the rest, those of
// Server.WebAPI.Interface.
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Dto;
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Interface.Models.Requests.V2;
using Server.WebAPI.Interface.Models.SignalR;

namespace Client.ServiceReference.WebAPI.WallServer
{
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.6.2.0 (NJsonSchema v10.1.23.0 (Newtonsoft.Json v11.0.0.0))")]
    public interface IWallServerWebAPIClient
    {
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<RunningProcessesDto> ApiV1ApplicationsRunningProcessesAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<RunningProcessesDto> ApiV1ApplicationsRunningProcessesAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1ApplicationsStartAsync(System.Guid id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1ApplicationsStartAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1ApplicationsStopAsync(System.Guid id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1ApplicationsStopAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> ApiV1BannerdefinitionsSupportedAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> ApiV1BannerdefinitionsSupportedAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<BannerDefinitionDto>> ApiV1BannerdefinitionsAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<BannerDefinitionDto>> ApiV1BannerdefinitionsAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<BannerDefinitionEditDto> ApiV1BannerdefinitionsGetEditAsync(System.Guid id);

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<BannerDefinitionEditDto> ApiV1BannerdefinitionsGetEditAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<BannerDefinitionEditDto> ApiV1BannerdefinitionsGetBlankEditAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<BannerDefinitionEditDto> ApiV1BannerdefinitionsGetBlankEditAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1BannerdefinitionsAddAsync(NewBannerDefinitionRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1BannerdefinitionsAddAsync(NewBannerDefinitionRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1BannerdefinitionsUpdateAsync(BannerDefinitionEditDto request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1BannerdefinitionsUpdateAsync(BannerDefinitionEditDto request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1BannerdefinitionsDeleteAsync(System.Guid id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1BannerdefinitionsDeleteAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<BannerAvailableSettingsDto> ApiV1BannerdefinitionsAvailableSettingsListsAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<BannerAvailableSettingsDto> ApiV1BannerdefinitionsAvailableSettingsListsAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1BannerdefinitionsImportTransientAsync(System.Guid id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1BannerdefinitionsImportTransientAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<BannerRegionDto>> ApiV1BannerregionsAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<BannerRegionDto>> ApiV1BannerregionsAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1BannerregionsCloseAsync(System.Guid id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1BannerregionsCloseAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1BannerregionsCloseAllAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1BannerregionsCloseAllAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1BannerregionsOpenAsync(NewBannerRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1BannerregionsOpenAsync(NewBannerRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1BannerregionsMoveResizeAsync(MoveBannerRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1BannerregionsMoveResizeAsync(MoveBannerRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1BannerregionsSwitchAsync(SwitchBannerRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1BannerregionsSwitchAsync(SwitchBannerRequest request, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<DisplayControlPowerStateDto> ApiV1DisplaycontrolPowerStateAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DisplayControlPowerStateDto> ApiV1DisplaycontrolPowerStateAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1DisplaycontrolPowerStateSetAsync(SetPowerStateRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1DisplaycontrolPowerStateSetAsync(SetPowerStateRequest request, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<FavouriteDefinitionDto>> ApiV1FavouriteAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<FavouriteDefinitionDto>> ApiV1FavouriteAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1FavouriteDeleteAsync(System.Guid id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1FavouriteDeleteAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1FavouriteAddAsync(NewFavouriteDefinitionRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1FavouriteAddAsync(NewFavouriteDefinitionRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1FavouriteOpenAsync(NewFavouriteRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1FavouriteOpenAsync(NewFavouriteRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1FavouriteSwitchAsync(SwitchFavouriteRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1FavouriteSwitchAsync(SwitchFavouriteRequest request, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Retrieves a list of all the layouts on the server
        /// </summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<LayoutInformationDto>> ApiV1LayoutsGetAsync();

        /// <summary>
        /// Retrieves a list of all the layouts on the server
        /// </summary>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<LayoutInformationDto>> ApiV1LayoutsGetAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Get layout with specified Id
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsGetAsync(System.Guid layoutId);

        /// <summary>
        /// Get layout with specified Id
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1LayoutsGetAsync(System.Guid layoutId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Delete layout with specified Id
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsDeleteAsync(System.Guid layoutId);

        /// <summary>
        /// Delete layout with specified Id
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1LayoutsDeleteAsync(System.Guid layoutId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Open layout by id
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsOpenAsync(System.Guid layoutId);

        /// <summary>
        /// Open layout by id
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1LayoutsOpenAsync(System.Guid layoutId, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Open a local layout
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsLocalOpenAsync(LocalLayoutDto localLayoutDto);

        /// <summary>
        /// Open a local layout
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1LayoutsLocalOpenAsync(LocalLayoutDto localLayoutDto, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Replace the current layout from the given local layout
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsLocalSavecompleteAsync(LocalLayoutDto localLayoutDto);

        /// <summary>
        /// Replace the current layout from the given local layout
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1LayoutsLocalSavecompleteAsync(LocalLayoutDto localLayoutDto, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Get the layout information for a Local Layout
        /// </summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<LayoutInformationDto> ApiV1LayoutsLocalGetlayoutinformationAsync(LocalLayoutDto localLayoutDto);

        /// <summary>
        /// Get the layout information for a Local Layout
        /// </summary>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<LayoutInformationDto> ApiV1LayoutsLocalGetlayoutinformationAsync(LocalLayoutDto localLayoutDto, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Get the current layout as a local layout
        /// </summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<LocalLayoutDto> ApiV1LayoutsCurrentAslocalAsync();

        /// <summary>
        /// Get the current layout as a local layout
        /// </summary>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<LocalLayoutDto> ApiV1LayoutsCurrentAslocalAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Get the current layout as a local layout by name
        /// </summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<LocalLayoutDto> ApiV1LayoutsCurrentAsnewlocalAsync(string layoutName);

        /// <summary>
        /// Get the current layout as a local layout by name
        /// </summary>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<LocalLayoutDto> ApiV1LayoutsCurrentAsnewlocalAsync(string layoutName, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Save the current layout as the given name
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsCurrentSaveasAsync(string layoutName);

        /// <summary>
        /// Save the current layout as the given name
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1LayoutsCurrentSaveasAsync(string layoutName, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Save the current layout as it&apos;s existing name and location
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsCurrentSaveAsync();

        /// <summary>
        /// Save the current layout as it&apos;s existing name and location
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1LayoutsCurrentSaveAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Determines whether a layout with the specified name exists.
        /// </summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> ApiV1LayoutsExistswithnameAsync(string layoutName);

        /// <summary>
        /// Determines whether a layout with the specified name exists.
        /// </summary>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> ApiV1LayoutsExistswithnameAsync(string layoutName, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<LayoutInformationDto> ApiV1LayoutsCurrentAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<LayoutInformationDto> ApiV1LayoutsCurrentAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<OsdModelDto> ApiV1OnscreendisplayDefaultModelAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<OsdModelDto> ApiV1OnscreendisplayDefaultModelAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<OsdAvailableSettingsDto> ApiV1OnscreendisplayAvailableSettingsListsAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<OsdAvailableSettingsDto> ApiV1OnscreendisplayAvailableSettingsListsAsync(System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Add an additional source to an already open region, starts the new source immediately, other sources remain in the background. The new source cannot already exist in the region.
        /// </summary>
        System.Threading.Tasks.Task ApiV1RegionsAddSourcesAsync(NewRegionSourcesRequest request);

        /// <summary>
        /// Add an additional source to an already open region, starts the new source immediately, other sources remain in the background. The new source cannot already exist in the region.
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1RegionsAddSourcesAsync(NewRegionSourcesRequest request, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Update an existing source in a region, changes the source definition for the given region.
        /// </summary>
        System.Threading.Tasks.Task ApiV1RegionsUpdateSourcesAsync(UpdateRegionSourcesRequest request);

        /// <summary>
        /// Update an existing source in a region, changes the source definition for the given region.
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1RegionsUpdateSourcesAsync(UpdateRegionSourcesRequest request, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates an OSD. Displays it if open.
        /// </summary>
        System.Threading.Tasks.Task ApiV1RegionsOnScreenDisplayUpdateAsync(string id, UpdateOsdRequest updateOsdRequest);

        /// <summary>
        /// Updates an OSD. Displays it if open.
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1RegionsOnScreenDisplayUpdateAsync(string id, UpdateOsdRequest updateOsdRequest, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<OsdModelDto> ApiV1RegionsOnScreenDisplayAsync(string id);

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<OsdModelDto> ApiV1RegionsOnScreenDisplayAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1RegionsOnScreenDisplayRemoveAsync(string id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1RegionsOnScreenDisplayRemoveAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1RegionsBorderUpdateAsync(string id, ColourBorderDto colourBorder);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1RegionsBorderUpdateAsync(string id, ColourBorderDto colourBorder, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Called when we want to remove the border from the given region
        /// </summary>
        System.Threading.Tasks.Task ApiV1RegionsBorderRemoveAsync(string id);

        /// <summary>
        /// Called when we want to remove the border from the given region
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1RegionsBorderRemoveAsync(string id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Called when we want to add or update a border on the given region, if no border exists yet this will add a default border, otherwise it will update the properties on the existing border
        /// </summary>
        System.Threading.Tasks.Task<ColourBorderDto> ApiV1RegionsBorderAsync(string id);

        /// <summary>
        /// Called when we want to add or update a border on the given region, if no border exists yet this will add a default border, otherwise it will update the properties on the existing border
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ColourBorderDto> ApiV1RegionsBorderAsync(string id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Get the colour border that would be used for this region, based on the values set in config
        /// </summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<ColourBorderDto> ApiV1RegionsDefaultBorderAsync(string id);

        /// <summary>
        /// Get the colour border that would be used for this region, based on the values set in config
        /// </summary>
        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<ColourBorderDto> ApiV1RegionsDefaultBorderAsync(string id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Removes all existing sources in a region, then adds a new set of sources. This is the same as closing the region and opening a new one with the same name except that more system resources can be reused resulting in faster switching.
        /// </summary>
        System.Threading.Tasks.Task ApiV2RegionsSwitchSourcesAsync(NewRegionSourcesRequestV2 request);

        /// <summary>
        /// Removes all existing sources in a region, then adds a new set of sources. This is the same as closing the region and opening a new one with the same name except that more system resources can be reused resulting in faster switching.
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV2RegionsSwitchSourcesAsync(NewRegionSourcesRequestV2 request, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<SourceDefinitionDto>> ApiV1SourcesDefinitionsGetAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<SourceDefinitionDto>> ApiV1SourcesDefinitionsGetAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<SourceScheduleDto> ApiV1SourcesDefinitionsCarouselInfoAsync(System.Guid id);

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<SourceScheduleDto> ApiV1SourcesDefinitionsCarouselInfoAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<SourceDefinitionDto> ApiV1SourcesDefinitionsGetAsync(System.Guid id);

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<SourceDefinitionDto> ApiV1SourcesDefinitionsGetAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsDeleteAsync(System.Guid id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsDeleteAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> ApiV1SourcesDefinitionsExistsWithNameAsync(SourceDefinitionExistsWithNameRequest request);

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> ApiV1SourcesDefinitionsExistsWithNameAsync(SourceDefinitionExistsWithNameRequest request, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Add a new source definition for crop source
        /// </summary>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddCropAsync(AddNewCropSourceDefinitionRequest request);

        /// <summary>
        /// Add a new source definition for crop source
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddCropAsync(AddNewCropSourceDefinitionRequest request, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Add multiple new crop source definition source that requires a granular offset and size. At least 2 required.
        /// </summary>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddCropsAsync(AddMultipleNewCropSourceDefinitionsRequest request);

        /// <summary>
        /// Add multiple new crop source definition source that requires a granular offset and size. At least 2 required.
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddCropsAsync(AddMultipleNewCropSourceDefinitionsRequest request, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddAsync(AddNewSourceDefinitionRequest request);

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddAsync(AddNewSourceDefinitionRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsAddAsync(System.Guid id, AddTagToSourceDefinitionRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsAddAsync(System.Guid id, AddTagToSourceDefinitionRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsRemoveAsync(System.Guid id, RemoveTagFromSourceDefinitionRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsRemoveAsync(System.Guid id, RemoveTagFromSourceDefinitionRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsLocationSetAsync(System.Guid id, SetLocationTagForSourceDefinitionRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsLocationSetAsync(System.Guid id, SetLocationTagForSourceDefinitionRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsLocationRemoveAsync(System.Guid id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsLocationRemoveAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsChangePinStateAsync(System.Guid id, ChangePinStateRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsChangePinStateAsync(System.Guid id, ChangePinStateRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsUpdateStreamingStatusAsync(System.Guid id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsUpdateStreamingStatusAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<SourcePropertiesDto> ApiV1SourcesDefinitionsPropertiesAsync(System.Guid id);

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<SourcePropertiesDto> ApiV1SourcesDefinitionsPropertiesAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<SourcePropertiesDto> ApiV1SourcesInstancesPropertiesAsync(System.Guid id);

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<SourcePropertiesDto> ApiV1SourcesInstancesPropertiesAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Guid> ApiV1SourcesDefinitionsSnapshotAsync(System.Guid id);

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Guid> ApiV1SourcesDefinitionsSnapshotAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Called to configure this source as a transient source which can be switched over later
        /// </summary>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsImportTransientAsync(System.Guid id);

        /// <summary>
        /// Called to configure this source as a transient source which can be switched over later
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsImportTransientAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1SourcesInstancesSetPropertyAsync(SourcePropertyDto sourcePropertyDto);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesInstancesSetPropertyAsync(SourcePropertyDto sourcePropertyDto, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsResetSourceDefaultAsync(System.Guid id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsResetSourceDefaultAsync(System.Guid id, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Updates and existing crop source definition source with the data sent
        /// </summary>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsUpdateCropAsync(System.Guid id, UpdateCropSourceDefinitionRequest request);

        /// <summary>
        /// Updates and existing crop source definition source with the data sent
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsUpdateCropAsync(System.Guid id, UpdateCropSourceDefinitionRequest request, System.Threading.CancellationToken cancellationToken);

        /// <summary>
        /// Adds a new template
        /// </summary>
        System.Threading.Tasks.Task ApiV1TemplatesAddAsync(AddNewTemplateRequest request);

        /// <summary>
        /// Adds a new template
        /// </summary>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1TemplatesAddAsync(AddNewTemplateRequest request, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<TemplateDto>> ApiV1TemplatesAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<TemplateDto>> ApiV1TemplatesAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1TemplatesDeleteAsync(DeleteTemplateRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1TemplatesDeleteAsync(DeleteTemplateRequest request, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> ApiV1TemplatesExistsAsync(string templateName);

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<bool> ApiV1TemplatesExistsAsync(string templateName, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1TemplatesUpdateAsync(UpdateTemplateRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1TemplatesUpdateAsync(UpdateTemplateRequest request, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<AlarmRaisedDto> ApiV1WallCheckForActiveAlarmsAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<AlarmRaisedDto> ApiV1WallCheckForActiveAlarmsAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<string> ApiV1WallOemAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<string> ApiV1WallOemAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<ProviderDto>> ApiV1WallProvidersAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<ProviderDto>> ApiV1WallProvidersAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<WallTopologyDto> ApiV1WallTopologyAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<WallTopologyDto> ApiV1WallTopologyAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<TemplateDto> ApiV1WallTemplateCurrentAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<TemplateDto> ApiV1WallTemplateCurrentAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallTemplateSetAsync(SetWallTemplateRequest setWallTemplateRequest);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WallTemplateSetAsync(SetWallTemplateRequest setWallTemplateRequest, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallTemplateClearAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WallTemplateClearAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallKeepAliveAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WallKeepAliveAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<DongleType> ApiV1WallLicenseAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DongleType> ApiV1WallLicenseAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<WallFrameModelDto> ApiV1WallFrameSettingsAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<WallFrameModelDto> ApiV1WallFrameSettingsAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WallFrameSettingsSetAsync(WallFrameModelDto wallFrameModelDto);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WallFrameSettingsSetAsync(WallFrameModelDto wallFrameModelDto, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<DisplayRegionDto>> ApiV1WindowsGetAsync();

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<System.Collections.Generic.List<DisplayRegionDto>> ApiV1WindowsGetAsync(System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<DisplayRegionDto> ApiV1WindowsGetAsync(string id);

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DisplayRegionDto> ApiV1WindowsGetAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WindowsApplyTemplateAsync(string id, ApplyWindowTemplateRequest applyWindowTemplateRequest);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WindowsApplyTemplateAsync(string id, ApplyWindowTemplateRequest applyWindowTemplateRequest, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WindowsChangeAudioStateAsync(string id, ChangeAudioStateRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WindowsChangeAudioStateAsync(string id, ChangeAudioStateRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WindowsChangeCarouselStateAsync(string id, ChangeCarouselStateRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WindowsChangeCarouselStateAsync(string id, ChangeCarouselStateRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WindowsChangeRegionCarouselStateAsync(string id, ChangeRegionCarouselStateRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WindowsChangeRegionCarouselStateAsync(string id, ChangeRegionCarouselStateRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WindowsChangeStateAsync(string id, ChangeWindowStateRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WindowsChangeStateAsync(string id, ChangeWindowStateRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WindowsChangeZorderAsync(string id, ChangeWindowZOrderRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WindowsChangeZorderAsync(string id, ChangeWindowZOrderRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WindowsCloseAllAsync();

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WindowsCloseAllAsync(System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WindowsCloseAsync(string id);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WindowsCloseAsync(string id, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WindowsMoveAsync(string id, ChangeWindowPositionRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WindowsMoveAsync(string id, ChangeWindowPositionRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WindowsChangeIdAsync(string id, ChangeWindowIdRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WindowsChangeIdAsync(string id, ChangeWindowIdRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WindowsMoveToTemplateCellAsync(string id, MoveToTemplateCellRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WindowsMoveToTemplateCellAsync(string id, MoveToTemplateCellRequest request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task ApiV1WindowsUpdatePropertiesAsync(string id, UpdateWindowPropertiesRequest request);

        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task ApiV1WindowsUpdatePropertiesAsync(string id, UpdateWindowPropertiesRequest request, System.Threading.CancellationToken cancellationToken);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<DisplayRegionDto> ApiV2WindowsOpenAsync(OpenWindowRequestV2 request);

        /// <returns>Success</returns>
        /// <exception cref="ApiException">A server side error occurred.</exception>
        System.Threading.Tasks.Task<DisplayRegionDto> ApiV2WindowsOpenAsync(OpenWindowRequestV2 request, System.Threading.CancellationToken cancellationToken);

        System.Threading.Tasks.Task<DesktopCaptureDto> ApiV1DesktopcaptureGetAdvancedCaptureAsync(DesktopCaptureRequest request);

        System.Threading.Tasks.Task<DesktopCaptureDto> ApiV1DesktopcaptureGetAdvancedCaptureAsync(DesktopCaptureRequest request, System.Threading.CancellationToken cancellationToken);
    }
}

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

        System.Threading.Tasks.Task ApiV1ApplicationsStartAsync(System.Guid id);

        System.Threading.Tasks.Task ApiV1ApplicationsStopAsync(System.Guid id);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> ApiV1BannerdefinitionsSupportedAsync();

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<BannerDefinitionDto>> ApiV1BannerdefinitionsAsync();

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<BannerDefinitionEditDto> ApiV1BannerdefinitionsGetEditAsync(System.Guid id);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<BannerDefinitionEditDto> ApiV1BannerdefinitionsGetBlankEditAsync();

        System.Threading.Tasks.Task ApiV1BannerdefinitionsAddAsync(NewBannerDefinitionRequest request);

        System.Threading.Tasks.Task ApiV1BannerdefinitionsUpdateAsync(BannerDefinitionEditDto request);

        System.Threading.Tasks.Task ApiV1BannerdefinitionsDeleteAsync(System.Guid id);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<BannerAvailableSettingsDto> ApiV1BannerdefinitionsAvailableSettingsListsAsync();

        System.Threading.Tasks.Task ApiV1BannerdefinitionsImportTransientAsync(System.Guid id);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<BannerRegionDto>> ApiV1BannerregionsAsync();

        System.Threading.Tasks.Task ApiV1BannerregionsCloseAsync(System.Guid id);

        System.Threading.Tasks.Task ApiV1BannerregionsCloseAllAsync();

        System.Threading.Tasks.Task ApiV1BannerregionsOpenAsync(NewBannerRequest request);

        System.Threading.Tasks.Task ApiV1BannerregionsMoveResizeAsync(MoveBannerRequest request);

        System.Threading.Tasks.Task ApiV1BannerregionsSwitchAsync(SwitchBannerRequest request);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<DisplayControlPowerStateDto> ApiV1DisplaycontrolPowerStateAsync();

        System.Threading.Tasks.Task ApiV1DisplaycontrolPowerStateSetAsync(SetPowerStateRequest request);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<FavouriteDefinitionDto>> ApiV1FavouriteAsync();

        System.Threading.Tasks.Task ApiV1FavouriteDeleteAsync(System.Guid id);

        System.Threading.Tasks.Task ApiV1FavouriteAddAsync(NewFavouriteDefinitionRequest request);

        System.Threading.Tasks.Task ApiV1FavouriteOpenAsync(NewFavouriteRequest request);

        System.Threading.Tasks.Task ApiV1FavouriteSwitchAsync(SwitchFavouriteRequest request);

        /// <summary>
        /// Retrieves a list of all the layouts on the server
        /// </summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<LayoutInformationDto>> ApiV1LayoutsGetAsync();

        /// <summary>
        /// Get layout with specified Id
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsGetAsync(System.Guid layoutId);

        /// <summary>
        /// Delete layout with specified Id
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsDeleteAsync(System.Guid layoutId);

        /// <summary>
        /// Open layout by id
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsOpenAsync(System.Guid layoutId);

        /// <summary>
        /// Open a local layout
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsLocalOpenAsync(LocalLayoutDto localLayoutDto);

        /// <summary>
        /// Replace the current layout from the given local layout
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsLocalSavecompleteAsync(LocalLayoutDto localLayoutDto);

        /// <summary>
        /// Get the layout information for a Local Layout
        /// </summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<LayoutInformationDto> ApiV1LayoutsLocalGetlayoutinformationAsync(LocalLayoutDto localLayoutDto);

        /// <summary>
        /// Get the current layout as a local layout
        /// </summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<LocalLayoutDto> ApiV1LayoutsCurrentAslocalAsync();

        /// <summary>
        /// Get the current layout as a local layout by name
        /// </summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<LocalLayoutDto> ApiV1LayoutsCurrentAsnewlocalAsync(string layoutName);

        /// <summary>
        /// Save the current layout as the given name
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsCurrentSaveasAsync(string layoutName);

        /// <summary>
        /// Save the current layout as it&apos;s existing name and location
        /// </summary>
        System.Threading.Tasks.Task ApiV1LayoutsCurrentSaveAsync();

        /// <summary>
        /// Determines whether a layout with the specified name exists.
        /// </summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> ApiV1LayoutsExistswithnameAsync(string layoutName);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<LayoutInformationDto> ApiV1LayoutsCurrentAsync();

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<OsdModelDto> ApiV1OnscreendisplayDefaultModelAsync();

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<OsdAvailableSettingsDto> ApiV1OnscreendisplayAvailableSettingsListsAsync();

        /// <summary>
        /// Add an additional source to an already open region, starts the new source immediately, other sources remain in the background. The new source cannot already exist in the region.
        /// </summary>
        System.Threading.Tasks.Task ApiV1RegionsAddSourcesAsync(NewRegionSourcesRequest request);

        /// <summary>
        /// Update an existing source in a region, changes the source definition for the given region.
        /// </summary>
        System.Threading.Tasks.Task ApiV1RegionsUpdateSourcesAsync(UpdateRegionSourcesRequest request);

        /// <summary>
        /// Updates an OSD. Displays it if open.
        /// </summary>
        System.Threading.Tasks.Task ApiV1RegionsOnScreenDisplayUpdateAsync(string id, UpdateOsdRequest updateOsdRequest);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<OsdModelDto> ApiV1RegionsOnScreenDisplayAsync(string id);

        System.Threading.Tasks.Task ApiV1RegionsOnScreenDisplayRemoveAsync(string id);

        System.Threading.Tasks.Task ApiV1RegionsBorderUpdateAsync(string id, ColourBorderDto colourBorder);

        /// <summary>
        /// Called when we want to remove the border from the given region
        /// </summary>
        System.Threading.Tasks.Task ApiV1RegionsBorderRemoveAsync(string id);

        /// <summary>
        /// Called when we want to add or update a border on the given region, if no border exists yet this will add a default border, otherwise it will update the properties on the existing border
        /// </summary>
        System.Threading.Tasks.Task<ColourBorderDto> ApiV1RegionsBorderAsync(string id);

        /// <summary>
        /// Get the colour border that would be used for this region, based on the values set in config
        /// </summary>
        /// <returns>Success</returns>
        System.Threading.Tasks.Task<ColourBorderDto> ApiV1RegionsDefaultBorderAsync(string id);

        /// <summary>
        /// Removes all existing sources in a region, then adds a new set of sources. This is the same as closing the region and opening a new one with the same name except that more system resources can be reused resulting in faster switching.
        /// </summary>
        System.Threading.Tasks.Task ApiV2RegionsSwitchSourcesAsync(NewRegionSourcesRequestV2 request);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<SourceDefinitionDto>> ApiV1SourcesDefinitionsGetAsync();

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<SourceScheduleDto> ApiV1SourcesDefinitionsCarouselInfoAsync(System.Guid id);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<SourceDefinitionDto> ApiV1SourcesDefinitionsGetAsync(System.Guid id);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsDeleteAsync(System.Guid id);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> ApiV1SourcesDefinitionsExistsWithNameAsync(SourceDefinitionExistsWithNameRequest request);

        /// <summary>
        /// Add a new source definition for crop source
        /// </summary>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddCropAsync(AddNewCropSourceDefinitionRequest request);

        /// <summary>
        /// Add multiple new crop source definition source that requires a granular offset and size. At least 2 required.
        /// </summary>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddCropsAsync(AddMultipleNewCropSourceDefinitionsRequest request);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddAsync(AddNewSourceDefinitionRequest request);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsAddAsync(System.Guid id, AddTagToSourceDefinitionRequest request);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsRemoveAsync(System.Guid id, RemoveTagFromSourceDefinitionRequest request);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsLocationSetAsync(System.Guid id, SetLocationTagForSourceDefinitionRequest request);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsLocationRemoveAsync(System.Guid id);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsChangePinStateAsync(System.Guid id, ChangePinStateRequest request);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsUpdateStreamingStatusAsync(System.Guid id);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<SourcePropertiesDto> ApiV1SourcesDefinitionsPropertiesAsync(System.Guid id);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<SourcePropertiesDto> ApiV1SourcesInstancesPropertiesAsync(System.Guid id);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Guid> ApiV1SourcesDefinitionsSnapshotAsync(System.Guid id);

        /// <summary>
        /// Called to configure this source as a transient source which can be switched over later
        /// </summary>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsImportTransientAsync(System.Guid id);

        System.Threading.Tasks.Task ApiV1SourcesInstancesSetPropertyAsync(SourcePropertyDto sourcePropertyDto);

        System.Threading.Tasks.Task ApiV1SourcesDefinitionsResetSourceDefaultAsync(System.Guid id);

        /// <summary>
        /// Updates and existing crop source definition source with the data sent
        /// </summary>
        System.Threading.Tasks.Task ApiV1SourcesDefinitionsUpdateCropAsync(System.Guid id, UpdateCropSourceDefinitionRequest request);

        /// <summary>
        /// Adds a new template
        /// </summary>
        System.Threading.Tasks.Task ApiV1TemplatesAddAsync(AddNewTemplateRequest request);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<TemplateDto>> ApiV1TemplatesAsync();

        System.Threading.Tasks.Task ApiV1TemplatesDeleteAsync(DeleteTemplateRequest request);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<bool> ApiV1TemplatesExistsAsync(string templateName);

        System.Threading.Tasks.Task ApiV1TemplatesUpdateAsync(UpdateTemplateRequest request);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<AlarmRaisedDto> ApiV1WallCheckForActiveAlarmsAsync();

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<string> ApiV1WallOemAsync();

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<ProviderDto>> ApiV1WallProvidersAsync();

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<WallTopologyDto> ApiV1WallTopologyAsync();

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<TemplateDto> ApiV1WallTemplateCurrentAsync();

        System.Threading.Tasks.Task ApiV1WallTemplateSetAsync(SetWallTemplateRequest setWallTemplateRequest);

        System.Threading.Tasks.Task ApiV1WallTemplateClearAsync();

        System.Threading.Tasks.Task ApiV1WallKeepAliveAsync();

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<DongleType> ApiV1WallLicenseAsync();

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<WallFrameModelDto> ApiV1WallFrameSettingsAsync();

        System.Threading.Tasks.Task ApiV1WallFrameSettingsSetAsync(WallFrameModelDto wallFrameModelDto);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<System.Collections.Generic.List<DisplayRegionDto>> ApiV1WindowsGetAsync();

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<DisplayRegionDto> ApiV1WindowsGetAsync(string id);

        System.Threading.Tasks.Task ApiV1WindowsApplyTemplateAsync(string id, ApplyWindowTemplateRequest applyWindowTemplateRequest);

        System.Threading.Tasks.Task ApiV1WindowsChangeAudioStateAsync(string id, ChangeAudioStateRequest request);

        System.Threading.Tasks.Task ApiV1WindowsChangeCarouselStateAsync(string id, ChangeCarouselStateRequest request);

        System.Threading.Tasks.Task ApiV1WindowsChangeRegionCarouselStateAsync(string id, ChangeRegionCarouselStateRequest request);

        System.Threading.Tasks.Task ApiV1WindowsChangeStateAsync(string id, ChangeWindowStateRequest request);

        System.Threading.Tasks.Task ApiV1WindowsChangeZorderAsync(string id, ChangeWindowZOrderRequest request);

        System.Threading.Tasks.Task ApiV1WindowsCloseAllAsync();

        System.Threading.Tasks.Task ApiV1WindowsCloseAsync(string id);

        System.Threading.Tasks.Task ApiV1WindowsMoveAsync(string id, ChangeWindowPositionRequest request);

        System.Threading.Tasks.Task ApiV1WindowsChangeIdAsync(string id, ChangeWindowIdRequest request);

        System.Threading.Tasks.Task ApiV1WindowsMoveToTemplateCellAsync(string id, MoveToTemplateCellRequest request);

        System.Threading.Tasks.Task ApiV1WindowsUpdatePropertiesAsync(string id, UpdateWindowPropertiesRequest request);

        /// <returns>Success</returns>
        System.Threading.Tasks.Task<DisplayRegionDto> ApiV2WindowsOpenAsync(OpenWindowRequestV2 request);

        System.Threading.Tasks.Task<DesktopCaptureDto> ApiV1DesktopcaptureGetAdvancedCaptureAsync(DesktopCaptureRequest request);
    }
}

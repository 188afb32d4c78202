// The wall server's Web API client: the HTTP calls behind IWallServerWebAPIClient, one a route of the
// wall server's controllers, answered with the DTOs of this namespace and of Server.WebAPI.Interface.
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Dto;
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Interface.Models.Requests.V2;
using Server.WebAPI.Interface.Models.SignalR;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #pragma warning disable 1591 // Suppress "Missing XML comment for publicly visible type or member"

    public partial class WallServerWebAPIClient : IWallServerWebAPIClient
    {
        private readonly string baseUrl;

        private readonly System.Net.Http.HttpClient httpClient;

        public WallServerWebAPIClient(string baseUrl, System.Net.Http.HttpClient httpClient)
        {
            this.baseUrl = baseUrl;
            this.httpClient = httpClient;
        }

        public System.Threading.Tasks.Task<RunningProcessesDto> ApiV1ApplicationsRunningProcessesAsync()
        {
            return ApiV1ApplicationsRunningProcessesAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<RunningProcessesDto> ApiV1ApplicationsRunningProcessesAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<RunningProcessesDto>("GET", "api/v1/applications/running-processes", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1ApplicationsStartAsync(System.Guid id)
        {
            return ApiV1ApplicationsStartAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1ApplicationsStartAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/applications/" + Escape(id) + "/start", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1ApplicationsStopAsync(System.Guid id)
        {
            return ApiV1ApplicationsStopAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1ApplicationsStopAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/applications/" + Escape(id) + "/stop", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<bool> ApiV1BannerdefinitionsSupportedAsync()
        {
            return ApiV1BannerdefinitionsSupportedAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<bool> ApiV1BannerdefinitionsSupportedAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<bool>("POST", "api/v1/bannerdefinitions/supported", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<BannerDefinitionDto>> ApiV1BannerdefinitionsAsync()
        {
            return ApiV1BannerdefinitionsAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<BannerDefinitionDto>> ApiV1BannerdefinitionsAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.List<BannerDefinitionDto>>("GET", "api/v1/bannerdefinitions", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<BannerDefinitionEditDto> ApiV1BannerdefinitionsGetEditAsync(System.Guid id)
        {
            return ApiV1BannerdefinitionsGetEditAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<BannerDefinitionEditDto> ApiV1BannerdefinitionsGetEditAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<BannerDefinitionEditDto>("GET", "api/v1/bannerdefinitions/get/edit/" + Escape(id), null, cancellationToken);
        }

        public System.Threading.Tasks.Task<BannerDefinitionEditDto> ApiV1BannerdefinitionsGetBlankEditAsync()
        {
            return ApiV1BannerdefinitionsGetBlankEditAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<BannerDefinitionEditDto> ApiV1BannerdefinitionsGetBlankEditAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<BannerDefinitionEditDto>("GET", "api/v1/bannerdefinitions/get/blank-edit", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1BannerdefinitionsAddAsync(NewBannerDefinitionRequest request)
        {
            return ApiV1BannerdefinitionsAddAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1BannerdefinitionsAddAsync(NewBannerDefinitionRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/bannerdefinitions/add", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1BannerdefinitionsUpdateAsync(BannerDefinitionEditDto request)
        {
            return ApiV1BannerdefinitionsUpdateAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1BannerdefinitionsUpdateAsync(BannerDefinitionEditDto request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/bannerdefinitions/update", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1BannerdefinitionsDeleteAsync(System.Guid id)
        {
            return ApiV1BannerdefinitionsDeleteAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1BannerdefinitionsDeleteAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("DELETE", "api/v1/bannerdefinitions/delete/" + Escape(id), null, cancellationToken);
        }

        public System.Threading.Tasks.Task<BannerAvailableSettingsDto> ApiV1BannerdefinitionsAvailableSettingsListsAsync()
        {
            return ApiV1BannerdefinitionsAvailableSettingsListsAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<BannerAvailableSettingsDto> ApiV1BannerdefinitionsAvailableSettingsListsAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<BannerAvailableSettingsDto>("GET", "api/v1/bannerdefinitions/available-settings-lists", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1BannerdefinitionsImportTransientAsync(System.Guid id)
        {
            return ApiV1BannerdefinitionsImportTransientAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1BannerdefinitionsImportTransientAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/bannerdefinitions/import-transient/" + Escape(id), null, cancellationToken);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<BannerRegionDto>> ApiV1BannerregionsAsync()
        {
            return ApiV1BannerregionsAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<BannerRegionDto>> ApiV1BannerregionsAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.List<BannerRegionDto>>("GET", "api/v1/bannerregions", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsCloseAsync(System.Guid id)
        {
            return ApiV1BannerregionsCloseAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsCloseAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/bannerregions/" + Escape(id) + "/close", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsCloseAllAsync()
        {
            return ApiV1BannerregionsCloseAllAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsCloseAllAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/bannerregions/close-all", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsOpenAsync(NewBannerRequest request)
        {
            return ApiV1BannerregionsOpenAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsOpenAsync(NewBannerRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/bannerregions/open", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsMoveResizeAsync(MoveBannerRequest request)
        {
            return ApiV1BannerregionsMoveResizeAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsMoveResizeAsync(MoveBannerRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/bannerregions/move-resize", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsSwitchAsync(SwitchBannerRequest request)
        {
            return ApiV1BannerregionsSwitchAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsSwitchAsync(SwitchBannerRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/bannerregions/switch", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<DisplayControlPowerStateDto> ApiV1DisplaycontrolPowerStateAsync()
        {
            return ApiV1DisplaycontrolPowerStateAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DisplayControlPowerStateDto> ApiV1DisplaycontrolPowerStateAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DisplayControlPowerStateDto>("GET", "api/v1/displaycontrol/power-state", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1DisplaycontrolPowerStateSetAsync(SetPowerStateRequest request)
        {
            return ApiV1DisplaycontrolPowerStateSetAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1DisplaycontrolPowerStateSetAsync(SetPowerStateRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/displaycontrol/power-state/set", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<FavouriteDefinitionDto>> ApiV1FavouriteAsync()
        {
            return ApiV1FavouriteAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<FavouriteDefinitionDto>> ApiV1FavouriteAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.List<FavouriteDefinitionDto>>("GET", "api/v1/favourite", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1FavouriteDeleteAsync(System.Guid id)
        {
            return ApiV1FavouriteDeleteAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1FavouriteDeleteAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("DELETE", "api/v1/favourite/delete/" + Escape(id), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1FavouriteAddAsync(NewFavouriteDefinitionRequest request)
        {
            return ApiV1FavouriteAddAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1FavouriteAddAsync(NewFavouriteDefinitionRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/favourite/add", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1FavouriteSwitchAsync(SwitchFavouriteRequest request)
        {
            return ApiV1FavouriteSwitchAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1FavouriteSwitchAsync(SwitchFavouriteRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/favourite/switch", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<LayoutInformationDto>> ApiV1LayoutsGetAsync()
        {
            return ApiV1LayoutsGetAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<LayoutInformationDto>> ApiV1LayoutsGetAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.List<LayoutInformationDto>>("GET", "api/v1/layouts", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsGetAsync(System.Guid layoutId)
        {
            return ApiV1LayoutsGetAsync(layoutId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsGetAsync(System.Guid layoutId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("GET", "api/v1/layouts/" + Escape(layoutId), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsDeleteAsync(System.Guid layoutId)
        {
            return ApiV1LayoutsDeleteAsync(layoutId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsDeleteAsync(System.Guid layoutId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("DELETE", "api/v1/layouts/" + Escape(layoutId), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsOpenAsync(System.Guid layoutId)
        {
            return ApiV1LayoutsOpenAsync(layoutId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsOpenAsync(System.Guid layoutId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/layouts/" + Escape(layoutId) + "/open", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsLocalOpenAsync(LocalLayoutDto localLayoutDto)
        {
            return ApiV1LayoutsLocalOpenAsync(localLayoutDto, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsLocalOpenAsync(LocalLayoutDto localLayoutDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/layouts/local/open", localLayoutDto, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsLocalSavecompleteAsync(LocalLayoutDto localLayoutDto)
        {
            return ApiV1LayoutsLocalSavecompleteAsync(localLayoutDto, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsLocalSavecompleteAsync(LocalLayoutDto localLayoutDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/layouts/local/savecomplete", localLayoutDto, cancellationToken);
        }

        public System.Threading.Tasks.Task<LayoutInformationDto> ApiV1LayoutsLocalGetlayoutinformationAsync(LocalLayoutDto localLayoutDto)
        {
            return ApiV1LayoutsLocalGetlayoutinformationAsync(localLayoutDto, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<LayoutInformationDto> ApiV1LayoutsLocalGetlayoutinformationAsync(LocalLayoutDto localLayoutDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<LayoutInformationDto>("POST", "api/v1/layouts/local/getlayoutinformation", localLayoutDto, cancellationToken);
        }

        public System.Threading.Tasks.Task<LocalLayoutDto> ApiV1LayoutsCurrentAslocalAsync()
        {
            return ApiV1LayoutsCurrentAslocalAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<LocalLayoutDto> ApiV1LayoutsCurrentAslocalAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<LocalLayoutDto>("GET", "api/v1/layouts/current/aslocal", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<LocalLayoutDto> ApiV1LayoutsCurrentAsnewlocalAsync(string layoutName)
        {
            return ApiV1LayoutsCurrentAsnewlocalAsync(layoutName, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<LocalLayoutDto> ApiV1LayoutsCurrentAsnewlocalAsync(string layoutName, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<LocalLayoutDto>("GET", "api/v1/layouts/current/asnewlocal?layoutName=" + Escape(layoutName), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsCurrentSaveasAsync(string layoutName)
        {
            return ApiV1LayoutsCurrentSaveasAsync(layoutName, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsCurrentSaveasAsync(string layoutName, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/layouts/current/saveas?layoutName=" + Escape(layoutName), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsCurrentSaveAsync()
        {
            return ApiV1LayoutsCurrentSaveAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsCurrentSaveAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/layouts/current/save", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<bool> ApiV1LayoutsExistswithnameAsync(string layoutName)
        {
            return ApiV1LayoutsExistswithnameAsync(layoutName, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<bool> ApiV1LayoutsExistswithnameAsync(string layoutName, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<bool>("GET", "api/v1/layouts/existswithname?layoutName=" + Escape(layoutName), null, cancellationToken);
        }

        public System.Threading.Tasks.Task<LayoutInformationDto> ApiV1LayoutsCurrentAsync()
        {
            return ApiV1LayoutsCurrentAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<LayoutInformationDto> ApiV1LayoutsCurrentAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<LayoutInformationDto>("GET", "api/v1/layouts/current", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<OsdModelDto> ApiV1OnscreendisplayDefaultModelAsync()
        {
            return ApiV1OnscreendisplayDefaultModelAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<OsdModelDto> ApiV1OnscreendisplayDefaultModelAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<OsdModelDto>("GET", "api/v1/onscreendisplay/default-model", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<OsdAvailableSettingsDto> ApiV1OnscreendisplayAvailableSettingsListsAsync()
        {
            return ApiV1OnscreendisplayAvailableSettingsListsAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<OsdAvailableSettingsDto> ApiV1OnscreendisplayAvailableSettingsListsAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<OsdAvailableSettingsDto>("GET", "api/v1/onscreendisplay/available-settings-lists", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1RegionsAddSourcesAsync(NewRegionSourcesRequest request)
        {
            return ApiV1RegionsAddSourcesAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1RegionsAddSourcesAsync(NewRegionSourcesRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/regions/add-sources", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1RegionsUpdateSourcesAsync(UpdateRegionSourcesRequest request)
        {
            return ApiV1RegionsUpdateSourcesAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1RegionsUpdateSourcesAsync(UpdateRegionSourcesRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/regions/update-sources", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1RegionsOnScreenDisplayUpdateAsync(string id, UpdateOsdRequest updateOsdRequest)
        {
            return ApiV1RegionsOnScreenDisplayUpdateAsync(id, updateOsdRequest, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1RegionsOnScreenDisplayUpdateAsync(string id, UpdateOsdRequest updateOsdRequest, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/regions/" + Escape(id) + "/on-screen-display/update", updateOsdRequest, cancellationToken);
        }

        public System.Threading.Tasks.Task<OsdModelDto> ApiV1RegionsOnScreenDisplayAsync(string id)
        {
            return ApiV1RegionsOnScreenDisplayAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<OsdModelDto> ApiV1RegionsOnScreenDisplayAsync(string id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<OsdModelDto>("GET", "api/v1/regions/" + Escape(id) + "/on-screen-display", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1RegionsOnScreenDisplayRemoveAsync(string id)
        {
            return ApiV1RegionsOnScreenDisplayRemoveAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1RegionsOnScreenDisplayRemoveAsync(string id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/regions/" + Escape(id) + "/on-screen-display/remove", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1RegionsBorderUpdateAsync(string id, ColourBorderDto colourBorder)
        {
            return ApiV1RegionsBorderUpdateAsync(id, colourBorder, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1RegionsBorderUpdateAsync(string id, ColourBorderDto colourBorder, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/regions/" + Escape(id) + "/border/update", colourBorder, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1RegionsBorderRemoveAsync(string id)
        {
            return ApiV1RegionsBorderRemoveAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1RegionsBorderRemoveAsync(string id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/regions/" + Escape(id) + "/border/remove", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<ColourBorderDto> ApiV1RegionsBorderAsync(string id)
        {
            return ApiV1RegionsBorderAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<ColourBorderDto> ApiV1RegionsBorderAsync(string id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ColourBorderDto>("GET", "api/v1/regions/" + Escape(id) + "/border", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<ColourBorderDto> ApiV1RegionsDefaultBorderAsync(string id)
        {
            return ApiV1RegionsDefaultBorderAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<ColourBorderDto> ApiV1RegionsDefaultBorderAsync(string id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<ColourBorderDto>("GET", "api/v1/regions/" + Escape(id) + "/default-border", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV2RegionsSwitchSourcesAsync(NewRegionSourcesRequestV2 request)
        {
            return ApiV2RegionsSwitchSourcesAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV2RegionsSwitchSourcesAsync(NewRegionSourcesRequestV2 request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v2/regions/switch-sources", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<SourceDefinitionDto>> ApiV1SourcesDefinitionsGetAsync()
        {
            return ApiV1SourcesDefinitionsGetAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<SourceDefinitionDto>> ApiV1SourcesDefinitionsGetAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.List<SourceDefinitionDto>>("GET", "api/v1/sources/definitions", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<SourceScheduleDto> ApiV1SourcesDefinitionsCarouselInfoAsync(System.Guid id)
        {
            return ApiV1SourcesDefinitionsCarouselInfoAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<SourceScheduleDto> ApiV1SourcesDefinitionsCarouselInfoAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<SourceScheduleDto>("GET", "api/v1/sources/definitions/" + Escape(id) + "/carousel-info", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<SourceDefinitionDto> ApiV1SourcesDefinitionsGetAsync(System.Guid id)
        {
            return ApiV1SourcesDefinitionsGetAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<SourceDefinitionDto> ApiV1SourcesDefinitionsGetAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<SourceDefinitionDto>("GET", "api/v1/sources/definitions/" + Escape(id), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsDeleteAsync(System.Guid id)
        {
            return ApiV1SourcesDefinitionsDeleteAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsDeleteAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("DELETE", "api/v1/sources/definitions/" + Escape(id), null, cancellationToken);
        }

        public System.Threading.Tasks.Task<bool> ApiV1SourcesDefinitionsExistsWithNameAsync(SourceDefinitionExistsWithNameRequest request)
        {
            return ApiV1SourcesDefinitionsExistsWithNameAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<bool> ApiV1SourcesDefinitionsExistsWithNameAsync(SourceDefinitionExistsWithNameRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<bool>("POST", "api/v1/sources/definitions/exists-with-name", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddCropAsync(AddNewCropSourceDefinitionRequest request)
        {
            return ApiV1SourcesDefinitionsAddCropAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddCropAsync(AddNewCropSourceDefinitionRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/add-crop", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddCropsAsync(AddMultipleNewCropSourceDefinitionsRequest request)
        {
            return ApiV1SourcesDefinitionsAddCropsAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddCropsAsync(AddMultipleNewCropSourceDefinitionsRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/add-crops", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddAsync(AddNewSourceDefinitionRequest request)
        {
            return ApiV1SourcesDefinitionsAddAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddAsync(AddNewSourceDefinitionRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/add", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsAddAsync(System.Guid id, AddTagToSourceDefinitionRequest request)
        {
            return ApiV1SourcesDefinitionsTagsAddAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsAddAsync(System.Guid id, AddTagToSourceDefinitionRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/tags/add", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsRemoveAsync(System.Guid id, RemoveTagFromSourceDefinitionRequest request)
        {
            return ApiV1SourcesDefinitionsTagsRemoveAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsRemoveAsync(System.Guid id, RemoveTagFromSourceDefinitionRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/tags/remove", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsLocationSetAsync(System.Guid id, SetLocationTagForSourceDefinitionRequest request)
        {
            return ApiV1SourcesDefinitionsTagsLocationSetAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsLocationSetAsync(System.Guid id, SetLocationTagForSourceDefinitionRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/tags/location/set", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsLocationRemoveAsync(System.Guid id)
        {
            return ApiV1SourcesDefinitionsTagsLocationRemoveAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsLocationRemoveAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/tags/location/remove", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsChangePinStateAsync(System.Guid id, ChangePinStateRequest request)
        {
            return ApiV1SourcesDefinitionsChangePinStateAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsChangePinStateAsync(System.Guid id, ChangePinStateRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/change-pin-state", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsUpdateStreamingStatusAsync(System.Guid id)
        {
            return ApiV1SourcesDefinitionsUpdateStreamingStatusAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsUpdateStreamingStatusAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/update-streaming-status", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<SourcePropertiesDto> ApiV1SourcesDefinitionsPropertiesAsync(System.Guid id)
        {
            return ApiV1SourcesDefinitionsPropertiesAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<SourcePropertiesDto> ApiV1SourcesDefinitionsPropertiesAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<SourcePropertiesDto>("GET", "api/v1/sources/definitions/" + Escape(id) + "/properties", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<SourcePropertiesDto> ApiV1SourcesInstancesPropertiesAsync(System.Guid id)
        {
            return ApiV1SourcesInstancesPropertiesAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<SourcePropertiesDto> ApiV1SourcesInstancesPropertiesAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<SourcePropertiesDto>("GET", "api/v1/sources/instances/" + Escape(id) + "/properties", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<System.Guid> ApiV1SourcesDefinitionsSnapshotAsync(System.Guid id)
        {
            return ApiV1SourcesDefinitionsSnapshotAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Guid> ApiV1SourcesDefinitionsSnapshotAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Guid>("GET", "api/v1/sources/definitions/" + Escape(id) + "/snapshot", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsImportTransientAsync(System.Guid id)
        {
            return ApiV1SourcesDefinitionsImportTransientAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsImportTransientAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/import-transient", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesInstancesSetPropertyAsync(SourcePropertyDto sourcePropertyDto)
        {
            return ApiV1SourcesInstancesSetPropertyAsync(sourcePropertyDto, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesInstancesSetPropertyAsync(SourcePropertyDto sourcePropertyDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/instances/set-property", sourcePropertyDto, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsResetSourceDefaultAsync(System.Guid id)
        {
            return ApiV1SourcesDefinitionsResetSourceDefaultAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsResetSourceDefaultAsync(System.Guid id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/reset-source-default", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsUpdateCropAsync(System.Guid id, UpdateCropSourceDefinitionRequest request)
        {
            return ApiV1SourcesDefinitionsUpdateCropAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsUpdateCropAsync(System.Guid id, UpdateCropSourceDefinitionRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/update-crop", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1TemplatesAddAsync(AddNewTemplateRequest request)
        {
            return ApiV1TemplatesAddAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1TemplatesAddAsync(AddNewTemplateRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/templates/add", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<TemplateDto>> ApiV1TemplatesAsync()
        {
            return ApiV1TemplatesAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<TemplateDto>> ApiV1TemplatesAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.List<TemplateDto>>("GET", "api/v1/templates", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1TemplatesDeleteAsync(DeleteTemplateRequest request)
        {
            return ApiV1TemplatesDeleteAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1TemplatesDeleteAsync(DeleteTemplateRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/templates/delete", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<bool> ApiV1TemplatesExistsAsync(string templateName)
        {
            return ApiV1TemplatesExistsAsync(templateName, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<bool> ApiV1TemplatesExistsAsync(string templateName, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<bool>("GET", "api/v1/templates/exists?templateName=" + Escape(templateName), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1TemplatesUpdateAsync(UpdateTemplateRequest request)
        {
            return ApiV1TemplatesUpdateAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1TemplatesUpdateAsync(UpdateTemplateRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/templates/update", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<AlarmRaisedDto> ApiV1WallCheckForActiveAlarmsAsync()
        {
            return ApiV1WallCheckForActiveAlarmsAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<AlarmRaisedDto> ApiV1WallCheckForActiveAlarmsAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<AlarmRaisedDto>("POST", "api/v1/wall/check-for-active-alarms", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<string> ApiV1WallOemAsync()
        {
            return ApiV1WallOemAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<string> ApiV1WallOemAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<string>("GET", "api/v1/wall/oem", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ProviderDto>> ApiV1WallProvidersAsync()
        {
            return ApiV1WallProvidersAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ProviderDto>> ApiV1WallProvidersAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.List<ProviderDto>>("GET", "api/v1/wall/providers", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<WallTopologyDto> ApiV1WallTopologyAsync()
        {
            return ApiV1WallTopologyAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<WallTopologyDto> ApiV1WallTopologyAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<WallTopologyDto>("GET", "api/v1/wall/topology", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<TemplateDto> ApiV1WallTemplateCurrentAsync()
        {
            return ApiV1WallTemplateCurrentAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<TemplateDto> ApiV1WallTemplateCurrentAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<TemplateDto>("GET", "api/v1/wall/template/current", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallTemplateSetAsync(SetWallTemplateRequest setWallTemplateRequest)
        {
            return ApiV1WallTemplateSetAsync(setWallTemplateRequest, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallTemplateSetAsync(SetWallTemplateRequest setWallTemplateRequest, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/wall/template/set", setWallTemplateRequest, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallTemplateClearAsync()
        {
            return ApiV1WallTemplateClearAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallTemplateClearAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/wall/template/clear", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallKeepAliveAsync()
        {
            return ApiV1WallKeepAliveAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallKeepAliveAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("GET", "api/v1/wall/keep-alive", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<DongleType> ApiV1WallLicenseAsync()
        {
            return ApiV1WallLicenseAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DongleType> ApiV1WallLicenseAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DongleType>("GET", "api/v1/wall/license", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<WallFrameModelDto> ApiV1WallFrameSettingsAsync()
        {
            return ApiV1WallFrameSettingsAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<WallFrameModelDto> ApiV1WallFrameSettingsAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<WallFrameModelDto>("GET", "api/v1/wall/frame-settings", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallFrameSettingsSetAsync(WallFrameModelDto wallFrameModelDto)
        {
            return ApiV1WallFrameSettingsSetAsync(wallFrameModelDto, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallFrameSettingsSetAsync(WallFrameModelDto wallFrameModelDto, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/wall/frame-settings/set", wallFrameModelDto, cancellationToken);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<DisplayRegionDto>> ApiV1WindowsGetAsync()
        {
            return ApiV1WindowsGetAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<DisplayRegionDto>> ApiV1WindowsGetAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.List<DisplayRegionDto>>("GET", "api/v1/windows", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<DisplayRegionDto> ApiV1WindowsGetAsync(string id)
        {
            return ApiV1WindowsGetAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DisplayRegionDto> ApiV1WindowsGetAsync(string id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DisplayRegionDto>("GET", "api/v1/windows/" + Escape(id), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WindowsApplyTemplateAsync(string id, ApplyWindowTemplateRequest applyWindowTemplateRequest)
        {
            return ApiV1WindowsApplyTemplateAsync(id, applyWindowTemplateRequest, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WindowsApplyTemplateAsync(string id, ApplyWindowTemplateRequest applyWindowTemplateRequest, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/apply-template", applyWindowTemplateRequest, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeAudioStateAsync(string id, ChangeAudioStateRequest request)
        {
            return ApiV1WindowsChangeAudioStateAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeAudioStateAsync(string id, ChangeAudioStateRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/change-audio-state", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeCarouselStateAsync(string id, ChangeCarouselStateRequest request)
        {
            return ApiV1WindowsChangeCarouselStateAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeCarouselStateAsync(string id, ChangeCarouselStateRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/change-carousel-state", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeRegionCarouselStateAsync(string id, ChangeRegionCarouselStateRequest request)
        {
            return ApiV1WindowsChangeRegionCarouselStateAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeRegionCarouselStateAsync(string id, ChangeRegionCarouselStateRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/change-region-carousel-state", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeStateAsync(string id, ChangeWindowStateRequest request)
        {
            return ApiV1WindowsChangeStateAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeStateAsync(string id, ChangeWindowStateRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/change-state", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeZorderAsync(string id, ChangeWindowZOrderRequest request)
        {
            return ApiV1WindowsChangeZorderAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeZorderAsync(string id, ChangeWindowZOrderRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/change-zorder", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WindowsCloseAllAsync()
        {
            return ApiV1WindowsCloseAllAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WindowsCloseAllAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/windows/close-all", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WindowsCloseAsync(string id)
        {
            return ApiV1WindowsCloseAsync(id, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WindowsCloseAsync(string id, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/close", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WindowsMoveAsync(string id, ChangeWindowPositionRequest request)
        {
            return ApiV1WindowsMoveAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WindowsMoveAsync(string id, ChangeWindowPositionRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/move", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeIdAsync(string id, ChangeWindowIdRequest request)
        {
            return ApiV1WindowsChangeIdAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeIdAsync(string id, ChangeWindowIdRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/change-id", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WindowsMoveToTemplateCellAsync(string id, MoveToTemplateCellRequest request)
        {
            return ApiV1WindowsMoveToTemplateCellAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WindowsMoveToTemplateCellAsync(string id, MoveToTemplateCellRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/move-to-template-cell", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WindowsUpdatePropertiesAsync(string id, UpdateWindowPropertiesRequest request)
        {
            return ApiV1WindowsUpdatePropertiesAsync(id, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WindowsUpdatePropertiesAsync(string id, UpdateWindowPropertiesRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/update-properties", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<DisplayRegionDto> ApiV2WindowsOpenAsync(OpenWindowRequestV2 request)
        {
            return ApiV2WindowsOpenAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DisplayRegionDto> ApiV2WindowsOpenAsync(OpenWindowRequestV2 request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DisplayRegionDto>("POST", "api/v2/windows/open", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1FavouriteOpenAsync(NewFavouriteRequest request)
        {
            return ApiV1FavouriteOpenAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1FavouriteOpenAsync(NewFavouriteRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/favourite/open", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<DesktopCaptureDto> ApiV1DesktopcaptureGetAdvancedCaptureAsync(DesktopCaptureRequest request)
        {
            return ApiV1DesktopcaptureGetAdvancedCaptureAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DesktopCaptureDto> ApiV1DesktopcaptureGetAdvancedCaptureAsync(DesktopCaptureRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DesktopCaptureDto>("POST", "api/v1/desktopcapture/get-advanced-capture", request, cancellationToken);
        }

        private static string Escape(object value)
        {
            return System.Uri.EscapeDataString(System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        private async System.Threading.Tasks.Task<T> SendAsync<T>(string method, string url, object body, System.Threading.CancellationToken cancellationToken)
        {
            using (var request = new System.Net.Http.HttpRequestMessage(new System.Net.Http.HttpMethod(method), new System.Uri(this.baseUrl.TrimEnd('/') + "/" + url)))
            {
                request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                if (method == "POST")
                {
                    var json = body == null ? string.Empty : Newtonsoft.Json.JsonConvert.SerializeObject(body);
                    request.Content = new System.Net.Http.StringContent(json, System.Text.Encoding.UTF8, "application/json");
                }

                using (var response = await this.httpClient.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false))
                {
                    var headers = System.Linq.Enumerable.ToDictionary(response.Headers, h => h.Key, h => h.Value);
                    foreach (var header in response.Content.Headers)
                    {
                        headers[header.Key] = header.Value;
                    }

                    var status = (int)response.StatusCode;
                    var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false) ?? string.Empty;
                    try
                    {
                        if (status == 200 || status == 204)
                        {
                            return string.IsNullOrWhiteSpace(text) ? default(T) : Newtonsoft.Json.JsonConvert.DeserializeObject<T>(text);
                        }

                        if (status == 400)
                        {
                            var problem = Newtonsoft.Json.JsonConvert.DeserializeObject<ProblemDetails>(text);
                            throw new SwaggerException<ProblemDetails>("Bad request", status, text, headers, problem, null);
                        }
                    }
                    catch (Newtonsoft.Json.JsonException exception)
                    {
                        throw new SwaggerException("Could not deserialize the response body.", status, text, headers, exception);
                    }

                    throw new SwaggerException("The HTTP status code of the response was not expected (" + status + ").", status, text, headers, null);
                }
            }
        }
    }

    #pragma warning restore 1591
}

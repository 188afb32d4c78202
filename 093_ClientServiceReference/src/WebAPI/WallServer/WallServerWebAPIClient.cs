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
            return SendAsync<RunningProcessesDto>("GET", "api/v1/applications/running-processes", null);
        }

        public System.Threading.Tasks.Task ApiV1ApplicationsStartAsync(System.Guid id)
        {
            return SendAsync<object>("POST", "api/v1/applications/" + Escape(id) + "/start", null);
        }

        public System.Threading.Tasks.Task ApiV1ApplicationsStopAsync(System.Guid id)
        {
            return SendAsync<object>("POST", "api/v1/applications/" + Escape(id) + "/stop", null);
        }

        public System.Threading.Tasks.Task<bool> ApiV1BannerdefinitionsSupportedAsync()
        {
            return SendAsync<bool>("POST", "api/v1/bannerdefinitions/supported", null);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<BannerDefinitionDto>> ApiV1BannerdefinitionsAsync()
        {
            return SendAsync<System.Collections.Generic.List<BannerDefinitionDto>>("GET", "api/v1/bannerdefinitions", null);
        }

        public System.Threading.Tasks.Task<BannerDefinitionEditDto> ApiV1BannerdefinitionsGetEditAsync(System.Guid id)
        {
            return SendAsync<BannerDefinitionEditDto>("GET", "api/v1/bannerdefinitions/get/edit/" + Escape(id), null);
        }

        public System.Threading.Tasks.Task<BannerDefinitionEditDto> ApiV1BannerdefinitionsGetBlankEditAsync()
        {
            return SendAsync<BannerDefinitionEditDto>("GET", "api/v1/bannerdefinitions/get/blank-edit", null);
        }

        public System.Threading.Tasks.Task ApiV1BannerdefinitionsAddAsync(NewBannerDefinitionRequest request)
        {
            return SendAsync<object>("POST", "api/v1/bannerdefinitions/add", request);
        }

        public System.Threading.Tasks.Task ApiV1BannerdefinitionsUpdateAsync(BannerDefinitionEditDto request)
        {
            return SendAsync<object>("POST", "api/v1/bannerdefinitions/update", request);
        }

        public System.Threading.Tasks.Task ApiV1BannerdefinitionsDeleteAsync(System.Guid id)
        {
            return SendAsync<object>("DELETE", "api/v1/bannerdefinitions/delete/" + Escape(id), null);
        }

        public System.Threading.Tasks.Task<BannerAvailableSettingsDto> ApiV1BannerdefinitionsAvailableSettingsListsAsync()
        {
            return SendAsync<BannerAvailableSettingsDto>("GET", "api/v1/bannerdefinitions/available-settings-lists", null);
        }

        public System.Threading.Tasks.Task ApiV1BannerdefinitionsImportTransientAsync(System.Guid id)
        {
            return SendAsync<object>("POST", "api/v1/bannerdefinitions/import-transient/" + Escape(id), null);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<BannerRegionDto>> ApiV1BannerregionsAsync()
        {
            return SendAsync<System.Collections.Generic.List<BannerRegionDto>>("GET", "api/v1/bannerregions", null);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsCloseAsync(System.Guid id)
        {
            return SendAsync<object>("POST", "api/v1/bannerregions/" + Escape(id) + "/close", null);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsCloseAllAsync()
        {
            return SendAsync<object>("POST", "api/v1/bannerregions/close-all", null);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsOpenAsync(NewBannerRequest request)
        {
            return SendAsync<object>("POST", "api/v1/bannerregions/open", request);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsMoveResizeAsync(MoveBannerRequest request)
        {
            return SendAsync<object>("POST", "api/v1/bannerregions/move-resize", request);
        }

        public System.Threading.Tasks.Task ApiV1BannerregionsSwitchAsync(SwitchBannerRequest request)
        {
            return SendAsync<object>("POST", "api/v1/bannerregions/switch", request);
        }

        public System.Threading.Tasks.Task<DisplayControlPowerStateDto> ApiV1DisplaycontrolPowerStateAsync()
        {
            return SendAsync<DisplayControlPowerStateDto>("GET", "api/v1/displaycontrol/power-state", null);
        }

        public System.Threading.Tasks.Task ApiV1DisplaycontrolPowerStateSetAsync(SetPowerStateRequest request)
        {
            return SendAsync<object>("POST", "api/v1/displaycontrol/power-state/set", request);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<FavouriteDefinitionDto>> ApiV1FavouriteAsync()
        {
            return SendAsync<System.Collections.Generic.List<FavouriteDefinitionDto>>("GET", "api/v1/favourite", null);
        }

        public System.Threading.Tasks.Task ApiV1FavouriteDeleteAsync(System.Guid id)
        {
            return SendAsync<object>("DELETE", "api/v1/favourite/delete/" + Escape(id), null);
        }

        public System.Threading.Tasks.Task ApiV1FavouriteAddAsync(NewFavouriteDefinitionRequest request)
        {
            return SendAsync<object>("POST", "api/v1/favourite/add", request);
        }

        public System.Threading.Tasks.Task ApiV1FavouriteSwitchAsync(SwitchFavouriteRequest request)
        {
            return SendAsync<object>("POST", "api/v1/favourite/switch", request);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<LayoutInformationDto>> ApiV1LayoutsGetAsync()
        {
            return SendAsync<System.Collections.Generic.List<LayoutInformationDto>>("GET", "api/v1/layouts", null);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsGetAsync(System.Guid layoutId)
        {
            return SendAsync<object>("GET", "api/v1/layouts/" + Escape(layoutId), null);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsDeleteAsync(System.Guid layoutId)
        {
            return SendAsync<object>("DELETE", "api/v1/layouts/" + Escape(layoutId), null);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsOpenAsync(System.Guid layoutId)
        {
            return SendAsync<object>("POST", "api/v1/layouts/" + Escape(layoutId) + "/open", null);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsLocalOpenAsync(LocalLayoutDto localLayoutDto)
        {
            return SendAsync<object>("POST", "api/v1/layouts/local/open", localLayoutDto);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsLocalSavecompleteAsync(LocalLayoutDto localLayoutDto)
        {
            return SendAsync<object>("POST", "api/v1/layouts/local/savecomplete", localLayoutDto);
        }

        public System.Threading.Tasks.Task<LayoutInformationDto> ApiV1LayoutsLocalGetlayoutinformationAsync(LocalLayoutDto localLayoutDto)
        {
            return SendAsync<LayoutInformationDto>("POST", "api/v1/layouts/local/getlayoutinformation", localLayoutDto);
        }

        public System.Threading.Tasks.Task<LocalLayoutDto> ApiV1LayoutsCurrentAslocalAsync()
        {
            return SendAsync<LocalLayoutDto>("GET", "api/v1/layouts/current/aslocal", null);
        }

        public System.Threading.Tasks.Task<LocalLayoutDto> ApiV1LayoutsCurrentAsnewlocalAsync(string layoutName)
        {
            return SendAsync<LocalLayoutDto>("GET", "api/v1/layouts/current/asnewlocal?layoutName=" + Escape(layoutName), null);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsCurrentSaveasAsync(string layoutName)
        {
            return SendAsync<object>("POST", "api/v1/layouts/current/saveas?layoutName=" + Escape(layoutName), null);
        }

        public System.Threading.Tasks.Task ApiV1LayoutsCurrentSaveAsync()
        {
            return SendAsync<object>("POST", "api/v1/layouts/current/save", null);
        }

        public System.Threading.Tasks.Task<bool> ApiV1LayoutsExistswithnameAsync(string layoutName)
        {
            return SendAsync<bool>("GET", "api/v1/layouts/existswithname?layoutName=" + Escape(layoutName), null);
        }

        public System.Threading.Tasks.Task<LayoutInformationDto> ApiV1LayoutsCurrentAsync()
        {
            return SendAsync<LayoutInformationDto>("GET", "api/v1/layouts/current", null);
        }

        public System.Threading.Tasks.Task<OsdModelDto> ApiV1OnscreendisplayDefaultModelAsync()
        {
            return SendAsync<OsdModelDto>("GET", "api/v1/onscreendisplay/default-model", null);
        }

        public System.Threading.Tasks.Task<OsdAvailableSettingsDto> ApiV1OnscreendisplayAvailableSettingsListsAsync()
        {
            return SendAsync<OsdAvailableSettingsDto>("GET", "api/v1/onscreendisplay/available-settings-lists", null);
        }

        public System.Threading.Tasks.Task ApiV1RegionsAddSourcesAsync(NewRegionSourcesRequest request)
        {
            return SendAsync<object>("POST", "api/v1/regions/add-sources", request);
        }

        public System.Threading.Tasks.Task ApiV1RegionsUpdateSourcesAsync(UpdateRegionSourcesRequest request)
        {
            return SendAsync<object>("POST", "api/v1/regions/update-sources", request);
        }

        public System.Threading.Tasks.Task ApiV1RegionsOnScreenDisplayUpdateAsync(string id, UpdateOsdRequest updateOsdRequest)
        {
            return SendAsync<object>("POST", "api/v1/regions/" + Escape(id) + "/on-screen-display/update", updateOsdRequest);
        }

        public System.Threading.Tasks.Task<OsdModelDto> ApiV1RegionsOnScreenDisplayAsync(string id)
        {
            return SendAsync<OsdModelDto>("GET", "api/v1/regions/" + Escape(id) + "/on-screen-display", null);
        }

        public System.Threading.Tasks.Task ApiV1RegionsOnScreenDisplayRemoveAsync(string id)
        {
            return SendAsync<object>("POST", "api/v1/regions/" + Escape(id) + "/on-screen-display/remove", null);
        }

        public System.Threading.Tasks.Task ApiV1RegionsBorderUpdateAsync(string id, ColourBorderDto colourBorder)
        {
            return SendAsync<object>("POST", "api/v1/regions/" + Escape(id) + "/border/update", colourBorder);
        }

        public System.Threading.Tasks.Task ApiV1RegionsBorderRemoveAsync(string id)
        {
            return SendAsync<object>("POST", "api/v1/regions/" + Escape(id) + "/border/remove", null);
        }

        public System.Threading.Tasks.Task<ColourBorderDto> ApiV1RegionsBorderAsync(string id)
        {
            return SendAsync<ColourBorderDto>("GET", "api/v1/regions/" + Escape(id) + "/border", null);
        }

        public System.Threading.Tasks.Task<ColourBorderDto> ApiV1RegionsDefaultBorderAsync(string id)
        {
            return SendAsync<ColourBorderDto>("GET", "api/v1/regions/" + Escape(id) + "/default-border", null);
        }

        public System.Threading.Tasks.Task ApiV2RegionsSwitchSourcesAsync(NewRegionSourcesRequestV2 request)
        {
            return SendAsync<object>("POST", "api/v2/regions/switch-sources", request);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<SourceDefinitionDto>> ApiV1SourcesDefinitionsGetAsync()
        {
            return SendAsync<System.Collections.Generic.List<SourceDefinitionDto>>("GET", "api/v1/sources/definitions", null);
        }

        public System.Threading.Tasks.Task<SourceScheduleDto> ApiV1SourcesDefinitionsCarouselInfoAsync(System.Guid id)
        {
            return SendAsync<SourceScheduleDto>("GET", "api/v1/sources/definitions/" + Escape(id) + "/carousel-info", null);
        }

        public System.Threading.Tasks.Task<SourceDefinitionDto> ApiV1SourcesDefinitionsGetAsync(System.Guid id)
        {
            return SendAsync<SourceDefinitionDto>("GET", "api/v1/sources/definitions/" + Escape(id), null);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsDeleteAsync(System.Guid id)
        {
            return SendAsync<object>("DELETE", "api/v1/sources/definitions/" + Escape(id), null);
        }

        public System.Threading.Tasks.Task<bool> ApiV1SourcesDefinitionsExistsWithNameAsync(SourceDefinitionExistsWithNameRequest request)
        {
            return SendAsync<bool>("POST", "api/v1/sources/definitions/exists-with-name", request);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddCropAsync(AddNewCropSourceDefinitionRequest request)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/add-crop", request);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddCropsAsync(AddMultipleNewCropSourceDefinitionsRequest request)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/add-crops", request);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsAddAsync(AddNewSourceDefinitionRequest request)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/add", request);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsAddAsync(System.Guid id, AddTagToSourceDefinitionRequest request)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/tags/add", request);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsRemoveAsync(System.Guid id, RemoveTagFromSourceDefinitionRequest request)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/tags/remove", request);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsLocationSetAsync(System.Guid id, SetLocationTagForSourceDefinitionRequest request)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/tags/location/set", request);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsTagsLocationRemoveAsync(System.Guid id)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/tags/location/remove", null);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsChangePinStateAsync(System.Guid id, ChangePinStateRequest request)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/change-pin-state", request);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsUpdateStreamingStatusAsync(System.Guid id)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/update-streaming-status", null);
        }

        public System.Threading.Tasks.Task<SourcePropertiesDto> ApiV1SourcesDefinitionsPropertiesAsync(System.Guid id)
        {
            return SendAsync<SourcePropertiesDto>("GET", "api/v1/sources/definitions/" + Escape(id) + "/properties", null);
        }

        public System.Threading.Tasks.Task<SourcePropertiesDto> ApiV1SourcesInstancesPropertiesAsync(System.Guid id)
        {
            return SendAsync<SourcePropertiesDto>("GET", "api/v1/sources/instances/" + Escape(id) + "/properties", null);
        }

        public System.Threading.Tasks.Task<System.Guid> ApiV1SourcesDefinitionsSnapshotAsync(System.Guid id)
        {
            return SendAsync<System.Guid>("GET", "api/v1/sources/definitions/" + Escape(id) + "/snapshot", null);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsImportTransientAsync(System.Guid id)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/import-transient", null);
        }

        public System.Threading.Tasks.Task ApiV1SourcesInstancesSetPropertyAsync(SourcePropertyDto sourcePropertyDto)
        {
            return SendAsync<object>("POST", "api/v1/sources/instances/set-property", sourcePropertyDto);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsResetSourceDefaultAsync(System.Guid id)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/reset-source-default", null);
        }

        public System.Threading.Tasks.Task ApiV1SourcesDefinitionsUpdateCropAsync(System.Guid id, UpdateCropSourceDefinitionRequest request)
        {
            return SendAsync<object>("POST", "api/v1/sources/definitions/" + Escape(id) + "/update-crop", request);
        }

        public System.Threading.Tasks.Task ApiV1TemplatesAddAsync(AddNewTemplateRequest request)
        {
            return SendAsync<object>("POST", "api/v1/templates/add", request);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<TemplateDto>> ApiV1TemplatesAsync()
        {
            return SendAsync<System.Collections.Generic.List<TemplateDto>>("GET", "api/v1/templates", null);
        }

        public System.Threading.Tasks.Task ApiV1TemplatesDeleteAsync(DeleteTemplateRequest request)
        {
            return SendAsync<object>("POST", "api/v1/templates/delete", request);
        }

        public System.Threading.Tasks.Task<bool> ApiV1TemplatesExistsAsync(string templateName)
        {
            return SendAsync<bool>("GET", "api/v1/templates/exists?templateName=" + Escape(templateName), null);
        }

        public System.Threading.Tasks.Task ApiV1TemplatesUpdateAsync(UpdateTemplateRequest request)
        {
            return SendAsync<object>("POST", "api/v1/templates/update", request);
        }

        public System.Threading.Tasks.Task<AlarmRaisedDto> ApiV1WallCheckForActiveAlarmsAsync()
        {
            return SendAsync<AlarmRaisedDto>("POST", "api/v1/wall/check-for-active-alarms", null);
        }

        public System.Threading.Tasks.Task<string> ApiV1WallOemAsync()
        {
            return SendAsync<string>("GET", "api/v1/wall/oem", null);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<ProviderDto>> ApiV1WallProvidersAsync()
        {
            return SendAsync<System.Collections.Generic.List<ProviderDto>>("GET", "api/v1/wall/providers", null);
        }

        public System.Threading.Tasks.Task<WallTopologyDto> ApiV1WallTopologyAsync()
        {
            return SendAsync<WallTopologyDto>("GET", "api/v1/wall/topology", null);
        }

        public System.Threading.Tasks.Task<TemplateDto> ApiV1WallTemplateCurrentAsync()
        {
            return SendAsync<TemplateDto>("GET", "api/v1/wall/template/current", null);
        }

        public System.Threading.Tasks.Task ApiV1WallTemplateSetAsync(SetWallTemplateRequest setWallTemplateRequest)
        {
            return SendAsync<object>("POST", "api/v1/wall/template/set", setWallTemplateRequest);
        }

        public System.Threading.Tasks.Task ApiV1WallTemplateClearAsync()
        {
            return SendAsync<object>("POST", "api/v1/wall/template/clear", null);
        }

        public System.Threading.Tasks.Task ApiV1WallKeepAliveAsync()
        {
            return SendAsync<object>("GET", "api/v1/wall/keep-alive", null);
        }

        public System.Threading.Tasks.Task<DongleType> ApiV1WallLicenseAsync()
        {
            return SendAsync<DongleType>("GET", "api/v1/wall/license", null);
        }

        public System.Threading.Tasks.Task<WallFrameModelDto> ApiV1WallFrameSettingsAsync()
        {
            return SendAsync<WallFrameModelDto>("GET", "api/v1/wall/frame-settings", null);
        }

        public System.Threading.Tasks.Task ApiV1WallFrameSettingsSetAsync(WallFrameModelDto wallFrameModelDto)
        {
            return SendAsync<object>("POST", "api/v1/wall/frame-settings/set", wallFrameModelDto);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<DisplayRegionDto>> ApiV1WindowsGetAsync()
        {
            return SendAsync<System.Collections.Generic.List<DisplayRegionDto>>("GET", "api/v1/windows", null);
        }

        public System.Threading.Tasks.Task<DisplayRegionDto> ApiV1WindowsGetAsync(string id)
        {
            return SendAsync<DisplayRegionDto>("GET", "api/v1/windows/" + Escape(id), null);
        }

        public System.Threading.Tasks.Task ApiV1WindowsApplyTemplateAsync(string id, ApplyWindowTemplateRequest applyWindowTemplateRequest)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/apply-template", applyWindowTemplateRequest);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeAudioStateAsync(string id, ChangeAudioStateRequest request)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/change-audio-state", request);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeCarouselStateAsync(string id, ChangeCarouselStateRequest request)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/change-carousel-state", request);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeRegionCarouselStateAsync(string id, ChangeRegionCarouselStateRequest request)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/change-region-carousel-state", request);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeStateAsync(string id, ChangeWindowStateRequest request)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/change-state", request);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeZorderAsync(string id, ChangeWindowZOrderRequest request)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/change-zorder", request);
        }

        public System.Threading.Tasks.Task ApiV1WindowsCloseAllAsync()
        {
            return SendAsync<object>("POST", "api/v1/windows/close-all", null);
        }

        public System.Threading.Tasks.Task ApiV1WindowsCloseAsync(string id)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/close", null);
        }

        public System.Threading.Tasks.Task ApiV1WindowsMoveAsync(string id, ChangeWindowPositionRequest request)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/move", request);
        }

        public System.Threading.Tasks.Task ApiV1WindowsChangeIdAsync(string id, ChangeWindowIdRequest request)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/change-id", request);
        }

        public System.Threading.Tasks.Task ApiV1WindowsMoveToTemplateCellAsync(string id, MoveToTemplateCellRequest request)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/move-to-template-cell", request);
        }

        public System.Threading.Tasks.Task ApiV1WindowsUpdatePropertiesAsync(string id, UpdateWindowPropertiesRequest request)
        {
            return SendAsync<object>("POST", "api/v1/windows/" + Escape(id) + "/update-properties", request);
        }

        public System.Threading.Tasks.Task<DisplayRegionDto> ApiV2WindowsOpenAsync(OpenWindowRequestV2 request)
        {
            return SendAsync<DisplayRegionDto>("POST", "api/v2/windows/open", request);
        }

        public System.Threading.Tasks.Task ApiV1FavouriteOpenAsync(NewFavouriteRequest request)
        {
            return SendAsync<object>("POST", "api/v1/favourite/open", request);
        }

        public System.Threading.Tasks.Task<DesktopCaptureDto> ApiV1DesktopcaptureGetAdvancedCaptureAsync(DesktopCaptureRequest request)
        {
            return SendAsync<DesktopCaptureDto>("POST", "api/v1/desktopcapture/get-advanced-capture", request);
        }

        private static string Escape(object value)
        {
            return System.Uri.EscapeDataString(System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
        }

        private async System.Threading.Tasks.Task<T> SendAsync<T>(string method, string url, object body)
        {
            using (var request = new System.Net.Http.HttpRequestMessage(new System.Net.Http.HttpMethod(method), new System.Uri(this.baseUrl.TrimEnd('/') + "/" + url)))
            {
                request.Headers.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));
                if (method == "POST")
                {
                    var json = body == null ? string.Empty : Newtonsoft.Json.JsonConvert.SerializeObject(body);
                    request.Content = new System.Net.Http.StringContent(json, System.Text.Encoding.UTF8, "application/json");
                }

                using (var response = await this.httpClient.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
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

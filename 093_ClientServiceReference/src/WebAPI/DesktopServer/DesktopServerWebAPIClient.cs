// The desktop server's Web API client: the HTTP calls behind IDesktopServerWebAPIClient, one a route of the
// desktop server's controllers, answered with the DTOs of Client.ServiceReference.DataTransferObjects.SignalR.
using Client.ServiceReference.DataTransferObjects.SignalR;
using ProblemDetails = Client.ServiceReference.Models.ProblemDetails;

namespace Client.ServiceReference.WebAPI.DesktopServer
{
    #pragma warning disable 1591 // Suppress "Missing XML comment for publicly visible type or member"

    public partial class DesktopServerWebAPIClient : IDesktopServerWebAPIClient
    {
        private readonly string baseUrl;

        private readonly System.Net.Http.HttpClient httpClient;

        public DesktopServerWebAPIClient(string baseUrl, System.Net.Http.HttpClient httpClient)
        {
            this.baseUrl = baseUrl;
            this.httpClient = httpClient;
        }
        public System.Threading.Tasks.Task<AlarmRaisedDto> ApiV1DiagSuiteCheckForActiveAlarmsAsync()
        {
            return ApiV1DiagSuiteCheckForActiveAlarmsAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<AlarmRaisedDto> ApiV1DiagSuiteCheckForActiveAlarmsAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<AlarmRaisedDto>("POST", "api/v1/diag-suite/check-for-active-alarms", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<DisplayMemorySlotsDto> ApiV1DisplayControlWallDisplayMemorySlotsAsync(System.Guid wallId)
        {
            return ApiV1DisplayControlWallDisplayMemorySlotsAsync(wallId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DisplayMemorySlotsDto> ApiV1DisplayControlWallDisplayMemorySlotsAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DisplayMemorySlotsDto>("GET", "api/v1/display-control/wall/" + Escape(wallId) + "/display-memory-slots", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1DisplayControlWallSetDisplayMemorySlotAsync(System.Guid wallId, SetDisplayMemorySlotRequest request)
        {
            return ApiV1DisplayControlWallSetDisplayMemorySlotAsync(wallId, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1DisplayControlWallSetDisplayMemorySlotAsync(System.Guid wallId, SetDisplayMemorySlotRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/display-control/wall/" + Escape(wallId) + "/set-display-memory-slot", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<DisplayControlPowerStateDto> ApiV1DisplayControlWallGetPowerStateAsync(System.Guid wallId)
        {
            return ApiV1DisplayControlWallGetPowerStateAsync(wallId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DisplayControlPowerStateDto> ApiV1DisplayControlWallGetPowerStateAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DisplayControlPowerStateDto>("GET", "api/v1/display-control/wall/" + Escape(wallId) + "/get-power-state", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetPowerStateAsync(System.Guid wallId, SetWallPowerStateRequest request)
        {
            return ApiV1DisplayControlWallSetPowerStateAsync(wallId, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetPowerStateAsync(System.Guid wallId, SetWallPowerStateRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DisplayError>("POST", "api/v1/display-control/wall/" + Escape(wallId) + "/set-power-state", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<DisplayControlPowerLevelDto> ApiV1DisplayControlWallGetPowerLevelAsync(System.Guid wallId)
        {
            return ApiV1DisplayControlWallGetPowerLevelAsync(wallId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DisplayControlPowerLevelDto> ApiV1DisplayControlWallGetPowerLevelAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DisplayControlPowerLevelDto>("GET", "api/v1/display-control/wall/" + Escape(wallId) + "/get-power-level", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetPowerLevelAsync(System.Guid wallId, SetWallPowerLevelRequest request)
        {
            return ApiV1DisplayControlWallSetPowerLevelAsync(wallId, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetPowerLevelAsync(System.Guid wallId, SetWallPowerLevelRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DisplayError>("POST", "api/v1/display-control/wall/" + Escape(wallId) + "/set-power-level", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<DisplayControlBrightnessDto> ApiV1DisplayControlWallGetBrightnessAsync(System.Guid wallId)
        {
            return ApiV1DisplayControlWallGetBrightnessAsync(wallId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DisplayControlBrightnessDto> ApiV1DisplayControlWallGetBrightnessAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DisplayControlBrightnessDto>("GET", "api/v1/display-control/wall/" + Escape(wallId) + "/get-brightness", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetBrightnessAsync(System.Guid wallId, SetWallBrightnessRequest request)
        {
            return ApiV1DisplayControlWallSetBrightnessAsync(wallId, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetBrightnessAsync(System.Guid wallId, SetWallBrightnessRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DisplayError>("POST", "api/v1/display-control/wall/" + Escape(wallId) + "/set-brightness", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<DisplayControlContrastDto> ApiV1DisplayControlWallGetContrastAsync(System.Guid wallId)
        {
            return ApiV1DisplayControlWallGetContrastAsync(wallId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DisplayControlContrastDto> ApiV1DisplayControlWallGetContrastAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DisplayControlContrastDto>("GET", "api/v1/display-control/wall/" + Escape(wallId) + "/get-contrast", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetContrastAsync(System.Guid wallId, SetWallContrastRequest request)
        {
            return ApiV1DisplayControlWallSetContrastAsync(wallId, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetContrastAsync(System.Guid wallId, SetWallContrastRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DisplayError>("POST", "api/v1/display-control/wall/" + Escape(wallId) + "/set-contrast", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<DesktopServerInformationDto> ApiV1ServerInformationAsync()
        {
            return ApiV1ServerInformationAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<DesktopServerInformationDto> ApiV1ServerInformationAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<DesktopServerInformationDto>("GET", "api/v1/server/information", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1ServerScheduleTaskAsync(ScheduleTaskRequest request)
        {
            return ApiV1ServerScheduleTaskAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1ServerScheduleTaskAsync(ScheduleTaskRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/server/schedule-task", request, cancellationToken);
        }

        public System.Threading.Tasks.Task<FreePortsDto> ApiV1ServerFreePortsAsync()
        {
            return ApiV1ServerFreePortsAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<FreePortsDto> ApiV1ServerFreePortsAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<FreePortsDto>("GET", "api/v1/server/free-ports", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<int> ApiV1ServerNextWallColorIndexAsync()
        {
            return ApiV1ServerNextWallColorIndexAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<int> ApiV1ServerNextWallColorIndexAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<int>("GET", "api/v1/server/next-wall-color-index", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<string> ApiV1ServerOemAsync()
        {
            return ApiV1ServerOemAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<string> ApiV1ServerOemAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<string>("GET", "api/v1/server/oem", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<CombinedCallbackDto> SignalrAsync()
        {
            return SignalrAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<CombinedCallbackDto> SignalrAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<CombinedCallbackDto>("GET", "signalr", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<WallDto>> ApiV1WallsGetAsync()
        {
            return ApiV1WallsGetAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<WallDto>> ApiV1WallsGetAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.List<WallDto>>("GET", "api/v1/walls", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<WallDto>> ApiV1WallsDeletedAsync()
        {
            return ApiV1WallsDeletedAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<WallDto>> ApiV1WallsDeletedAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<System.Collections.Generic.List<WallDto>>("GET", "api/v1/walls/deleted", null, cancellationToken);
        }

        public System.Threading.Tasks.Task<WallDto> ApiV1WallsGetAsync(System.Guid wallId)
        {
            return ApiV1WallsGetAsync(wallId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<WallDto> ApiV1WallsGetAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<WallDto>("GET", "api/v1/walls/" + Escape(wallId), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallsDeleteAsync(System.Guid wallId)
        {
            return ApiV1WallsDeleteAsync(wallId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallsDeleteAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("DELETE", "api/v1/walls/" + Escape(wallId), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallsCreateAsync(UpdateWallRequest request)
        {
            return ApiV1WallsCreateAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallsCreateAsync(UpdateWallRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/walls/create", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallsUpdateAsync(System.Guid wallId, UpdateWallRequest request)
        {
            return ApiV1WallsUpdateAsync(wallId, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallsUpdateAsync(System.Guid wallId, UpdateWallRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/walls/" + Escape(wallId) + "/update", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallsUpdateFrameAsync(System.Guid wallId, UpdateWallFrameRequest request)
        {
            return ApiV1WallsUpdateFrameAsync(wallId, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallsUpdateFrameAsync(System.Guid wallId, UpdateWallFrameRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/walls/" + Escape(wallId) + "/update-frame", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallsUpdateDefaultLayoutAsync(System.Guid wallId, UpdateWallDefaultLayoutRequest request)
        {
            return ApiV1WallsUpdateDefaultLayoutAsync(wallId, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallsUpdateDefaultLayoutAsync(System.Guid wallId, UpdateWallDefaultLayoutRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/walls/" + Escape(wallId) + "/update-default-layout", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallsPurgeAsync(System.Guid wallId)
        {
            return ApiV1WallsPurgeAsync(wallId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallsPurgeAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/walls/" + Escape(wallId) + "/purge", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallsStartAsync(System.Guid wallId)
        {
            return ApiV1WallsStartAsync(wallId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallsStartAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/walls/" + Escape(wallId) + "/start", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallsStopAsync(System.Guid wallId)
        {
            return ApiV1WallsStopAsync(wallId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallsStopAsync(System.Guid wallId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/walls/" + Escape(wallId) + "/stop", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiV1WallsAutoCreateFromDisplayGroupsAsync(AutoCreateWallsFromDisplayGroupsRequest request)
        {
            return ApiV1WallsAutoCreateFromDisplayGroupsAsync(request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiV1WallsAutoCreateFromDisplayGroupsAsync(AutoCreateWallsFromDisplayGroupsRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/v1/walls/auto-create-from-display-groups", request, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalAssetProcessAddedGlobalBannerAsync(string bannerDefinitionDatabaseId)
        {
            return ApiInternalAssetProcessAddedGlobalBannerAsync(bannerDefinitionDatabaseId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalAssetProcessAddedGlobalBannerAsync(string bannerDefinitionDatabaseId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/internal/asset/process-added-global-banner?bannerDefinitionDatabaseId=" + Escape(bannerDefinitionDatabaseId), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalAssetProcessDeletedGlobalBannerAsync(System.Guid? bannerDefinitionId)
        {
            return ApiInternalAssetProcessDeletedGlobalBannerAsync(bannerDefinitionId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalAssetProcessDeletedGlobalBannerAsync(System.Guid? bannerDefinitionId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/internal/asset/process-deleted-global-banner", bannerDefinitionId, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalAssetProcessUpdatedGlobalBannerAsync(string bannerDefinitionDatabaseId)
        {
            return ApiInternalAssetProcessUpdatedGlobalBannerAsync(bannerDefinitionDatabaseId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalAssetProcessUpdatedGlobalBannerAsync(string bannerDefinitionDatabaseId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/internal/asset/process-updated-global-banner?bannerDefinitionDatabaseId=" + Escape(bannerDefinitionDatabaseId), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalAssetProcessAddedGlobalFavouriteAsync(string favouriteDefinitionDatabaseId)
        {
            return ApiInternalAssetProcessAddedGlobalFavouriteAsync(favouriteDefinitionDatabaseId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalAssetProcessAddedGlobalFavouriteAsync(string favouriteDefinitionDatabaseId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/internal/asset/process-added-global-favourite?favouriteDefinitionDatabaseId=" + Escape(favouriteDefinitionDatabaseId), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalAssetProcessDeletedGlobalFavouriteAsync(System.Guid? favouriteDefinitionId)
        {
            return ApiInternalAssetProcessDeletedGlobalFavouriteAsync(favouriteDefinitionId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalAssetProcessDeletedGlobalFavouriteAsync(System.Guid? favouriteDefinitionId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/internal/asset/process-deleted-global-favourite", favouriteDefinitionId, cancellationToken);
        }

        public System.Threading.Tasks.Task<CombinedInternalCallbackDto> ApiInternalInternalsignalrAsync()
        {
            return ApiInternalInternalsignalrAsync(System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task<CombinedInternalCallbackDto> ApiInternalInternalsignalrAsync(System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<CombinedInternalCallbackDto>("GET", "api/internal/internalsignalr", null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalSourcesProcessAddedGlobalAsync(string sourceDefinitionDatabaseId)
        {
            return ApiInternalSourcesProcessAddedGlobalAsync(sourceDefinitionDatabaseId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalSourcesProcessAddedGlobalAsync(string sourceDefinitionDatabaseId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/internal/sources/process-added-global?sourceDefinitionDatabaseId=" + Escape(sourceDefinitionDatabaseId), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalSourcesProcessDeletedGlobalAsync(System.Guid? sourceDefinitionId)
        {
            return ApiInternalSourcesProcessDeletedGlobalAsync(sourceDefinitionId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalSourcesProcessDeletedGlobalAsync(System.Guid? sourceDefinitionId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/internal/sources/process-deleted-global", sourceDefinitionId, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalSourcesProcessUpdatedGlobalAsync(string sourceDefinitionDatabaseId)
        {
            return ApiInternalSourcesProcessUpdatedGlobalAsync(sourceDefinitionDatabaseId, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalSourcesProcessUpdatedGlobalAsync(string sourceDefinitionDatabaseId, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/internal/sources/process-updated-global?sourceDefinitionDatabaseId=" + Escape(sourceDefinitionDatabaseId), null, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalSourcesOpenQuantStreamPortAsync(int? port)
        {
            return ApiInternalSourcesOpenQuantStreamPortAsync(port, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalSourcesOpenQuantStreamPortAsync(int? port, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("GET", "api/internal/sources/open-quant-stream-port", port, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalTemplateAddAsync(AddTemplateRequest addTemplateRequest)
        {
            return ApiInternalTemplateAddAsync(addTemplateRequest, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalTemplateAddAsync(AddTemplateRequest addTemplateRequest, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/internal/template/add", addTemplateRequest, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalTemplateDeleteAsync(DeleteTemplateRequest deleteTemplateRequest)
        {
            return ApiInternalTemplateDeleteAsync(deleteTemplateRequest, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalTemplateDeleteAsync(DeleteTemplateRequest deleteTemplateRequest, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/internal/template/delete", deleteTemplateRequest, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalTemplateUpdateAsync(UpdateTemplateRequest updateTemplateRequest)
        {
            return ApiInternalTemplateUpdateAsync(updateTemplateRequest, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalTemplateUpdateAsync(UpdateTemplateRequest updateTemplateRequest, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/internal/template/update", updateTemplateRequest, cancellationToken);
        }

        public System.Threading.Tasks.Task ApiInternalWallsSetLastOpenLayoutAsync(System.Guid wallId, SetLastOpenLayoutRequest request)
        {
            return ApiInternalWallsSetLastOpenLayoutAsync(wallId, request, System.Threading.CancellationToken.None);
        }

        public System.Threading.Tasks.Task ApiInternalWallsSetLastOpenLayoutAsync(System.Guid wallId, SetLastOpenLayoutRequest request, System.Threading.CancellationToken cancellationToken)
        {
            return SendAsync<object>("POST", "api/internal/walls/" + Escape(wallId) + "/set-last-open-layout", request, cancellationToken);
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

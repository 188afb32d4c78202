// The desktop server's Web API client: each call is one HTTP request to a route of the desktop server's controllers,
// with the request DTO as the JSON body and simple values in the query; the JSON answer is read into this namespace's DTOs.
namespace Server.ServiceReference.WebAPI.DesktopServer
{
	using System = global::System;

	public class DesktopServerWebAPIClient : IDesktopServerWebAPIClient
	{
		private readonly string baseUrl;

		private readonly System.Net.Http.HttpClient httpClient;

		public DesktopServerWebAPIClient(string baseUrl, System.Net.Http.HttpClient httpClient)
		{
			this.baseUrl = baseUrl;
			this.httpClient = httpClient;
		}

		public System.Threading.Tasks.Task<AlarmRaisedDto> ApiV1DiagSuiteCheckForActiveAlarmsAsync()
			=> this.SendAsync<AlarmRaisedDto>("POST", "api/v1/diag-suite/check-for-active-alarms", null);

		public System.Threading.Tasks.Task<DisplayControlPowerStateDto> ApiV1DisplayControlWallGetPowerStateAsync(System.Guid wallId)
			=> this.SendAsync<DisplayControlPowerStateDto>("GET", "api/v1/display-control/wall/" + Escape(wallId) + "/get-power-state", null);

		public System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetPowerStateAsync(System.Guid wallId, SetWallPowerStateRequest request)
			=> this.SendAsync<DisplayError>("POST", "api/v1/display-control/wall/" + Escape(wallId) + "/set-power-state", request);

		public System.Threading.Tasks.Task<DisplayControlPowerLevelDto> ApiV1DisplayControlWallGetPowerLevelAsync(System.Guid wallId)
			=> this.SendAsync<DisplayControlPowerLevelDto>("GET", "api/v1/display-control/wall/" + Escape(wallId) + "/get-power-level", null);

		public System.Threading.Tasks.Task<DisplayError> ApiV1DisplayControlWallSetPowerLevelAsync(System.Guid wallId, SetWallPowerLevelRequest request)
			=> this.SendAsync<DisplayError>("POST", "api/v1/display-control/wall/" + Escape(wallId) + "/set-power-level", request);

		public System.Threading.Tasks.Task ApiV1WallsUpdateFrameAsync(System.Guid wallId, UpdateWallFrameRequest request)
			=> this.SendAsync<object>("POST", "api/v1/walls/" + Escape(wallId) + "/update-frame", request);

		public System.Threading.Tasks.Task ApiV1WallsUpdateDefaultLayoutAsync(System.Guid wallId, UpdateWallDefaultLayoutRequest request)
			=> this.SendAsync<object>("POST", "api/v1/walls/" + Escape(wallId) + "/update-default-layout", request);

		public System.Threading.Tasks.Task ApiInternalAssetProcessAddedGlobalBannerAsync(string bannerDefinitionDatabaseId)
			=> this.SendAsync<object>("POST", "api/internal/asset/process-added-global-banner?bannerDefinitionDatabaseId=" + Escape(bannerDefinitionDatabaseId), null);

		public System.Threading.Tasks.Task ApiInternalAssetProcessDeletedGlobalBannerAsync(System.Guid bannerDefinitionId)
			=> this.SendAsync<object>("POST", "api/internal/asset/process-deleted-global-banner?bannerDefinitionId=" + Escape(bannerDefinitionId), null);

		public System.Threading.Tasks.Task ApiInternalAssetProcessUpdatedGlobalBannerAsync(string bannerDefinitionDatabaseId)
			=> this.SendAsync<object>("POST", "api/internal/asset/process-updated-global-banner?bannerDefinitionDatabaseId=" + Escape(bannerDefinitionDatabaseId), null);

		public System.Threading.Tasks.Task ApiInternalAssetProcessAddedGlobalFavouriteAsync(string favouriteDefinitionDatabaseId)
			=> this.SendAsync<object>("POST", "api/internal/asset/process-added-global-favourite?favouriteDefinitionDatabaseId=" + Escape(favouriteDefinitionDatabaseId), null);

		public System.Threading.Tasks.Task ApiInternalAssetProcessDeletedGlobalFavouriteAsync(System.Guid favouriteDefinitionId)
			=> this.SendAsync<object>("POST", "api/internal/asset/process-deleted-global-favourite?favouriteDefinitionId=" + Escape(favouriteDefinitionId), null);

		public System.Threading.Tasks.Task ApiInternalSourcesProcessAddedGlobalAsync(string sourceDefinitionDatabaseId)
			=> this.SendAsync<object>("POST", "api/internal/sources/process-added-global?sourceDefinitionDatabaseId=" + Escape(sourceDefinitionDatabaseId), null);

		public System.Threading.Tasks.Task ApiInternalSourcesProcessDeletedGlobalAsync(System.Guid sourceDefinitionId)
			=> this.SendAsync<object>("POST", "api/internal/sources/process-deleted-global?sourceDefinitionId=" + Escape(sourceDefinitionId), null);

		public System.Threading.Tasks.Task ApiInternalSourcesProcessUpdatedGlobalAsync(string sourceDefinitionDatabaseId)
			=> this.SendAsync<object>("POST", "api/internal/sources/process-updated-global?sourceDefinitionDatabaseId=" + Escape(sourceDefinitionDatabaseId), null);

		public System.Threading.Tasks.Task ApiInternalSourcesOpenQuantStreamPortAsync(ushort port)
			=> this.SendAsync<object>("GET", "api/internal/sources/open-quant-stream-port?port=" + Escape(port), null);

		public System.Threading.Tasks.Task ApiInternalTemplateAddAsync(AddTemplateRequest addTemplateRequest)
			=> this.SendAsync<object>("POST", "api/internal/template/add", addTemplateRequest);

		public System.Threading.Tasks.Task ApiInternalTemplateDeleteAsync(DeleteTemplateRequest deleteTemplateRequest)
			=> this.SendAsync<object>("POST", "api/internal/template/delete", deleteTemplateRequest);

		public System.Threading.Tasks.Task ApiInternalTemplateUpdateAsync(UpdateTemplateRequest updateTemplateRequest)
			=> this.SendAsync<object>("POST", "api/internal/template/update", updateTemplateRequest);

		public System.Threading.Tasks.Task ApiInternalWallsSetLastOpenLayoutAsync(System.Guid wallId, SetLastOpenLayoutRequest request)
			=> this.SendAsync<object>("POST", "api/internal/walls/" + Escape(wallId) + "/set-last-open-layout", request);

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

				using (var response = await this.httpClient.SendAsync(request, System.Net.Http.HttpCompletionOption.ResponseContentRead).ConfigureAwait(false))
				{
					var status = (int)response.StatusCode;
					var text = await response.Content.ReadAsStringAsync().ConfigureAwait(false) ?? string.Empty;
					if (status == 200 || status == 204)
					{
						try
						{
							return string.IsNullOrWhiteSpace(text) ? default(T) : Newtonsoft.Json.JsonConvert.DeserializeObject<T>(text);
						}
						catch (Newtonsoft.Json.JsonException exception)
						{
							throw new SwaggerException("Could not deserialize the response body.", status, text, exception);
						}
					}

					throw new SwaggerException("The HTTP status code of the response was not expected (" + status + ").", status, text, null);
				}
			}
		}
	}
}

namespace Server.ServiceReference.WebAPI.DesktopServer
{
    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class CombinedInternalCallbackDto
    {
        [Newtonsoft.Json.JsonProperty("configReloadRequiredDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ConfigReloadRequiredDto ConfigReloadRequiredDto { get; set; }

        [Newtonsoft.Json.JsonProperty("globalSourceDefinitionAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalSourceDefinitionAddedDto GlobalSourceDefinitionAddedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("globalSourceDefinitionUpdatedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalSourceDefinitionUpdatedDto GlobalSourceDefinitionUpdatedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("globalSourceDefinitionDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalSourceDefinitionDeletedDto GlobalSourceDefinitionDeletedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("templateAddedByAnotherWallDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateAddedByAnotherWallDto TemplateAddedByAnotherWallDto { get; set; }

        [Newtonsoft.Json.JsonProperty("templateUpdatedByAnotherWallDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateUpdatedByAnotherWallDto TemplateUpdatedByAnotherWallDto { get; set; }

        [Newtonsoft.Json.JsonProperty("templateDeletedByAnotherWallDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateDeletedByAnotherWallDto TemplateDeletedByAnotherWallDto { get; set; }

        [Newtonsoft.Json.JsonProperty("globalBannerDefinitionAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalBannerDefinitionAddedDto GlobalBannerDefinitionAddedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("globalBannerDefinitionUpdatedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalBannerDefinitionUpdatedDto GlobalBannerDefinitionUpdatedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("globalBannerDefinitionDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalBannerDefinitionDeletedDto GlobalBannerDefinitionDeletedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("globalFavouriteDefinitionAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalFavouriteDefinitionAddedDto GlobalFavouriteDefinitionAddedDto { get; set; }

        [Newtonsoft.Json.JsonProperty("globalFavouriteDefinitionDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalFavouriteDefinitionDeletedDto GlobalFavouriteDefinitionDeletedDto { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static CombinedInternalCallbackDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<CombinedInternalCallbackDto>(data);
        }
    }
}

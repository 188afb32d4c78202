namespace Client.Cli.WebAPI.DesktopServer
{
#pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class CombinedInternalCallbackDto
    {
        [Newtonsoft.Json.JsonPropertyAttribute("configReloadRequiredDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ConfigReloadRequiredDto ConfigReloadRequiredDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalSourceDefinitionAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalSourceDefinitionAddedDto GlobalSourceDefinitionAddedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalSourceDefinitionUpdatedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalSourceDefinitionUpdatedDto GlobalSourceDefinitionUpdatedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalSourceDefinitionDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalSourceDefinitionDeletedDto GlobalSourceDefinitionDeletedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("templateAddedByAnotherWallDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateAddedByAnotherWallDto TemplateAddedByAnotherWallDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("templateUpdatedByAnotherWallDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateUpdatedByAnotherWallDto TemplateUpdatedByAnotherWallDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("templateDeletedByAnotherWallDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public TemplateDeletedByAnotherWallDto TemplateDeletedByAnotherWallDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalBannerDefinitionAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalBannerDefinitionAddedDto GlobalBannerDefinitionAddedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalBannerDefinitionUpdatedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalBannerDefinitionUpdatedDto GlobalBannerDefinitionUpdatedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalBannerDefinitionDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalBannerDefinitionDeletedDto GlobalBannerDefinitionDeletedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalFavouriteDefinitionAddedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public GlobalFavouriteDefinitionAddedDto GlobalFavouriteDefinitionAddedDto { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("globalFavouriteDefinitionDeletedDto", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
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

#pragma warning restore 1591

}

// A banner region as the wall server's generated client sees it.
namespace Client.ServiceReference.WebAPI.WallServer
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class BannerRegionDto
    {
        [Newtonsoft.Json.JsonProperty("name", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("margin", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int Margin { get; set; }

        [Newtonsoft.Json.JsonProperty("bannerArea", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto BannerArea { get; set; }

        [Newtonsoft.Json.JsonProperty("bannerRegionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid BannerRegionId { get; set; }

        [Newtonsoft.Json.JsonProperty("bannerDefinitionId", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid BannerDefinitionId { get; set; }

        [Newtonsoft.Json.JsonProperty("scalarPtToPx", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public double ScalarPtToPx { get; set; }
    }
}

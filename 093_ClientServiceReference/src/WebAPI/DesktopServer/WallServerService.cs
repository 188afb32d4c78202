using Core.Utility;
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Newtonsoft.Json;
using System.Net.Http;


namespace Client.ServiceReference.WebAPI.DesktopServer
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GlobalSourceDefinitionAddedDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("sourceDefinitionDatabaseId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SourceDefinitionDatabaseId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GlobalSourceDefinitionAddedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalSourceDefinitionAddedDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GlobalSourceDefinitionUpdatedDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("sourceDefinitionDatabaseId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string SourceDefinitionDatabaseId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GlobalSourceDefinitionUpdatedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalSourceDefinitionUpdatedDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GlobalSourceDefinitionDeletedDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("sourceDefinitionId", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid SourceDefinitionId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GlobalSourceDefinitionDeletedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalSourceDefinitionDeletedDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TemplateAddedByAnotherWallDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("templateId", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid TemplateId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static TemplateAddedByAnotherWallDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateAddedByAnotherWallDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TemplateUpdatedByAnotherWallDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("templateId", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid TemplateId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static TemplateUpdatedByAnotherWallDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateUpdatedByAnotherWallDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class TemplateDeletedByAnotherWallDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("templateId", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid TemplateId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static TemplateDeletedByAnotherWallDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TemplateDeletedByAnotherWallDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GlobalBannerDefinitionAddedDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("bannerDefinitionDatabaseId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BannerDefinitionDatabaseId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GlobalBannerDefinitionAddedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalBannerDefinitionAddedDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GlobalBannerDefinitionUpdatedDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("bannerDefinitionDatabaseId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string BannerDefinitionDatabaseId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GlobalBannerDefinitionUpdatedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalBannerDefinitionUpdatedDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GlobalBannerDefinitionDeletedDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("bannerDefinitionId", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid BannerDefinitionId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GlobalBannerDefinitionDeletedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalBannerDefinitionDeletedDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GlobalFavouriteDefinitionAddedDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("favouriteDefinitionId", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string FavouriteDefinitionId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GlobalFavouriteDefinitionAddedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalFavouriteDefinitionAddedDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class GlobalFavouriteDefinitionDeletedDto 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("favouriteDefinitionId", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid FavouriteDefinitionId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static GlobalFavouriteDefinitionDeletedDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<GlobalFavouriteDefinitionDeletedDto>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class AddTemplateRequest 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("templateId", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid TemplateId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static AddTemplateRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<AddTemplateRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class DeleteTemplateRequest 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("templateId", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid TemplateId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static DeleteTemplateRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<DeleteTemplateRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UpdateTemplateRequest 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("templateId", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid TemplateId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static UpdateTemplateRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateTemplateRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class SetLastOpenLayoutRequest 
    {
        [Newtonsoft.Json.JsonPropertyAttribute("layoutId", Required = Newtonsoft.Json.Required.Always, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.Guid LayoutId { get; set; }


        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static SetLastOpenLayoutRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<SetLastOpenLayoutRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.6.2.0 (NJsonSchema v10.1.23.0 (Newtonsoft.Json v11.0.0.0))")]
    public class SwaggerException : System.Exception
    {
        public int StatusCode { get; private set; }

        public string Response { get; private set; }

        public System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> Headers { get; private set; }

        public SwaggerException(string message, int statusCode, string response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, System.Exception innerException) 
            : base(message + "\n\nStatus: " + statusCode + "\nResponse: \n" + ((response == null) ? "(null)" : response.Substring(0, response.Length >= 512 ? 512 : response.Length)), innerException)
        {
            StatusCode = statusCode;
            Response = response;
            Headers = headers;
        }

        public override string ToString()
        {
            return string.Format("HTTP Response: \n\n{0}\n\n{1}", Response, base.ToString());
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "13.6.2.0 (NJsonSchema v10.1.23.0 (Newtonsoft.Json v11.0.0.0))")]
    public class SwaggerException<TResult> : SwaggerException
    {
        public TResult Result { get; private set; }

        public SwaggerException(string message, int statusCode, string response, System.Collections.Generic.IReadOnlyDictionary<string, System.Collections.Generic.IEnumerable<string>> headers, TResult result, System.Exception innerException) 
            : base(message, statusCode, response, headers, innerException)
        {
            Result = result;
        }
    }
}

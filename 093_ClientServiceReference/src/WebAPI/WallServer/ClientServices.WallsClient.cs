#pragma warning disable 108 // Disable "CS0108 '{derivedDto}.ToJson()' hides inherited member '{dtoBase}.ToJson()'. Use the new keyword if hiding was intended." when an extended DTO shadows a base DTO member

namespace Client.ServiceReference.WebAPI.WallServer {
    using System = global::System;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OpenWindowRequest 
    {
        [Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto Location { get; set; }
    
        [Newtonsoft.Json.JsonProperty("templateCell", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TemplateCell { get; set; }
    
        [Newtonsoft.Json.JsonProperty("commandLineWindowNumber", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CommandLineWindowNumber { get; set; }
    
        [Newtonsoft.Json.JsonProperty("showBorders", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ShowBorders { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isTransparent", Required = Newtonsoft.Json.Required.Always)]
        public bool IsTransparent { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isMaximised", Required = Newtonsoft.Json.Required.Always)]
        public bool IsMaximised { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isAnchored", Required = Newtonsoft.Json.Required.Always)]
        public bool IsAnchored { get; set; }
    
        [Newtonsoft.Json.JsonProperty("sourceDefinitionIds", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<System.Guid> SourceDefinitionIds { get; set; } = new System.Collections.ObjectModel.Collection<System.Guid>();
    
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <exception cref="Newtonsoft.Json.JsonException">A JSON error occurred.</exception>
        public static OpenWindowRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OpenWindowRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class MoveToTemplateCellRequest 
    {
        [Newtonsoft.Json.JsonProperty("templateCellName", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public string TemplateCellName { get; set; }
    
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <exception cref="Newtonsoft.Json.JsonException">A JSON error occurred.</exception>
        public static MoveToTemplateCellRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<MoveToTemplateCellRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UpdateWindowPropertiesRequest 
    {
        [Newtonsoft.Json.JsonProperty("hasBorders", Required = Newtonsoft.Json.Required.Always)]
        public bool HasBorders { get; set; }
    
        [Newtonsoft.Json.JsonProperty("windowFrame", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public WindowFrameDto WindowFrame { get; set; }
    
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <exception cref="Newtonsoft.Json.JsonException">A JSON error occurred.</exception>
        public static UpdateWindowPropertiesRequest FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<UpdateWindowPropertiesRequest>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class OpenWindowRequestV2 
    {
        [Newtonsoft.Json.JsonProperty("sources", Required = Newtonsoft.Json.Required.Always)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.Collections.Generic.ICollection<SourceOpenParamsDto> Sources { get; set; } = new System.Collections.ObjectModel.Collection<SourceOpenParamsDto>();
    
        [Newtonsoft.Json.JsonProperty("location", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public RectangleDto Location { get; set; }
    
        [Newtonsoft.Json.JsonProperty("templateCell", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string TemplateCell { get; set; }
    
        [Newtonsoft.Json.JsonProperty("commandLineWindowNumber", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public int CommandLineWindowNumber { get; set; }
    
        [Newtonsoft.Json.JsonProperty("showBorders", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool ShowBorders { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isTransparent", Required = Newtonsoft.Json.Required.Always)]
        public bool IsTransparent { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isMaximised", Required = Newtonsoft.Json.Required.Always)]
        public bool IsMaximised { get; set; }
    
        [Newtonsoft.Json.JsonProperty("isAnchored", Required = Newtonsoft.Json.Required.Always)]
        public bool IsAnchored { get; set; }
    
    
        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        /// <exception cref="Newtonsoft.Json.JsonException">A JSON error occurred.</exception>
        public static OpenWindowRequestV2 FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<OpenWindowRequestV2>(data);
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.6.2.0 (NJsonSchema v10.1.23.0 (Newtonsoft.Json v11.0.0.0))")]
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

    [System.CodeDom.Compiler.GeneratedCode("NSwag", "13.6.2.0 (NJsonSchema v10.1.23.0 (Newtonsoft.Json v11.0.0.0))")]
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

#pragma warning restore  1591

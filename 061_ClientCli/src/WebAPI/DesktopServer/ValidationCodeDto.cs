using Shared.Data.Enums;

namespace Client.Cli.WebAPI.DesktopServer {
    #pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class ValidationCodeDto {
        [Newtonsoft.Json.JsonPropertyAttribute("validationCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ValidationCode { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }
        
        [Newtonsoft.Json.JsonPropertyAttribute("severity", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ValidationFailureSeverity Severity { get; set; }
        

        public string ToJson() {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }
        
        public static ValidationCodeDto FromJson(string data) {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ValidationCodeDto>(data);
        }
    
    }
    
    #pragma warning restore 1591
    
}

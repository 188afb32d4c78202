using System.ComponentModel;

namespace Server.ServiceReference.WebAPI.DesktopServer
{
    using System = global::System;
    using ValidationFailureSeverity = global::Shared.Data.Enums.ValidationFailureSeverity;

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    public class ValidationCodeDto
    {
        [Newtonsoft.Json.JsonProperty("validationCode", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string ValidationCode { get; set; }

        [Newtonsoft.Json.JsonProperty("description", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Description { get; set; }

        [Newtonsoft.Json.JsonProperty("severity", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public ValidationFailureSeverity Severity { get; set; }

        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ValidationCodeDto FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ValidationCodeDto>(data);
        }
    }
}

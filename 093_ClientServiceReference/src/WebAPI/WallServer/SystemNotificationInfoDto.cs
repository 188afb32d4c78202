using Client.Domain.Enums;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Client.ServiceReference.WebAPI.WallServer
{
    #if !WINRT
    [System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "10.1.23.0 (Newtonsoft.Json v11.0.0.0)")]
    #endif
    public class SystemNotificationInfoDto 
    {
        [JsonProperty("type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public SystemNotificationType Type { get; set; }
    
        [JsonProperty("headerId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string HeaderId { get; set; }
    
        [JsonProperty("headerDefaultText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string HeaderDefaultText { get; set; }
    
        [JsonProperty("bodyId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string BodyId { get; set; }
    
        [JsonProperty("bodyDefaultText", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string BodyDefaultText { get; set; }
    
        [JsonProperty("rawHeader", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RawHeader { get; set; }
    
        [JsonProperty("rawBody", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RawBody { get; set; }
    
        [JsonProperty("extraBody", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> ExtraBody { get; set; }
    
    
        public string ToJson() {
            return JsonConvert.SerializeObject(this);
        }
        public static SystemNotificationInfoDto FromJson(string data) {
            return JsonConvert.DeserializeObject<SystemNotificationInfoDto>(data);
        }
    }
}

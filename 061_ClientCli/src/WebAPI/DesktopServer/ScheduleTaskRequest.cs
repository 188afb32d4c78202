namespace Client.Cli.WebAPI.DesktopServer
{
#pragma warning disable 1591

    [System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "10.1.5.0 (Newtonsoft.Json v11.0.0.0)")]

    public class ScheduleTaskRequest
    {
        [Newtonsoft.Json.JsonPropertyAttribute("command", Required = Newtonsoft.Json.Required.Default, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Command { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("scheduleTime", Required = Newtonsoft.Json.Required.DisallowNull, NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public System.DateTime ScheduleTime { get; set; }


        public string ToJson()
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(this);
        }

        public static ScheduleTaskRequest FromJson(string data)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ScheduleTaskRequest>(data);
        }

    }

#pragma warning restore 1591

}

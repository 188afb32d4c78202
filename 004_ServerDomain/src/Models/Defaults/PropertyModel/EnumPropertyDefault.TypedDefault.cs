using System;
using Newtonsoft.Json;

namespace Server.Domain.Models.Defaults.PropertyModel
{
    using Server.Domain.Models.Defaults.Interface;

    public partial class EnumPropertyDefault : IEnumPropertyDefault
    {
        // Not stored: a boxed System.Enum does not read back from JSON; DefaultValue holds the value.
        [JsonIgnore]
        public System.Enum Default { get; set; }
    }
}

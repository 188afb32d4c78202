using System;

namespace Server.Domain.Models.Defaults.PropertyModel
{
    using Server.Domain.Models.Defaults.Interface;

    public class EnumPropertyDefault : IEnumPropertyDefault
    {
        public System.Enum Default { get; set; }

        public EnumPropertyDefault(System.Enum defaultValue)
        {
            this.Default = defaultValue;
        }
    }
}

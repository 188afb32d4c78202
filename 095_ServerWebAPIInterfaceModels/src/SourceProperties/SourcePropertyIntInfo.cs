/*
 * Int source property with a default, Min, Max and units. Nothing here clamps PropertyValue into
 * Min..Max, and ToString gives the bare number.
 */
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyIntInfo : SourcePropertyInfo
    {
        public int PropertyValue { get; set; }

        public int DefaultValue { get; set; }

        public int Min { get; set; }

        public int Max { get; set; }

        public UnitsType Units { get; set; }

        public override string ToString()
        {
            return PropertyValue.ToString();
        }
    }
}

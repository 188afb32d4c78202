/*
 * Carries an int property's value, default, Min and Max bounds, and the units it is measured in.
 */
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions
{
    public class SourcePropertyIntDto
    {
        public int Value { get; set; }

        public int DefaultValue { get; set; }

        public int Min { get; set; }

        public int Max { get; set; }

        public UnitsType Units { get; set; }
    }
}

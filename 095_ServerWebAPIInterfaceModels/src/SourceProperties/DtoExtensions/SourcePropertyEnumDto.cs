/*
 * Carries an enum property's current and default values as ints, plus the name-value items to
 * choose from.
 */
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions
{
    public class SourcePropertyEnumDto
    {
        public int CurrentValue { get; set; }
        public int DefaultValue { get; set; }
        public List<SourcePropertyEnumItemDto> EnumItems { get; set; }
    }
}

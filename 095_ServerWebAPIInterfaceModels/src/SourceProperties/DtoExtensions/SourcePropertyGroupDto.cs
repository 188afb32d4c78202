/*
 * Collects the properties of one SourcePropertyGroupType, forming one entry of
 * SourcePropertiesDto.Groups.
 */
using System.Collections.Generic;
using Server.WebAPI.Interface.Models.Enums;

namespace Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions
{
    public class SourcePropertyGroupDto
    {
        public SourcePropertyGroupType GroupType { get; set; }

        public List<SourcePropertyDto> SourceProperties { get; set; }
    }
}

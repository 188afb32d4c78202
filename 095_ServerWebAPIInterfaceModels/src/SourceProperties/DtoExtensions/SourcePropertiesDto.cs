/*
 * Top-level wire form of a source's properties, as a list of groups.
 */
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions
{
    public class SourcePropertiesDto
    {
        public List<SourcePropertyGroupDto> Groups { get; set; }
    }
}

/*
 * Converts source properties between DTOs and models at two levels, each in both directions. One
 * level is a single property, using SourcePropertyInfo and SourcePropertyDto. The other is a whole
 * set, using SourcePropertyModel and SourcePropertiesDto.
 */
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;
using Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions;

namespace Server.WebAPI.Interface.Translators
{
    public interface ISourcePropertiesTranslator
    {
        SourcePropertyInfo SourcePropertyInfoFromDto(SourcePropertyDto sourcePropertyDto);
        SourcePropertyDto SourcePropertyInfoToDto(SourcePropertyInfo sourcePropertyInfo);
        SourcePropertyModel SourcePropertyModelFromDto(SourcePropertiesDto sourcePropertiesDto);
        SourcePropertiesDto SourcePropertyModelToDto(SourcePropertyModel sourcePropertyModel);
    }
}

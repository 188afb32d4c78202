/*
 * Converts a SourceOpenParamsDto into the domain IOpenSourceParams, and there is no method for the
 * reverse direction.
 */
using Server.Domain.Models.Sources.Definitions;
using Server.WebAPI.Interface.Models.Dto;

namespace Server.WebAPI.Interface.Translators
{
    public interface IOpenSourceParamsTranslator
    {
        IOpenSourceParams ConvertFromDto(SourceOpenParamsDto dto);
    }
}

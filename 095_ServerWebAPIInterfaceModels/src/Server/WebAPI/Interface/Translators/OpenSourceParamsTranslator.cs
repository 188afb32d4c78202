/*
 * Maps the open-source parameters DTO onto a domain IOpenSourceParams, and the Sqx variant is the
 * only one recognised.
 */
using Core.Utility;

using Server.Domain.Models.Sources.Definitions;
using Server.WebAPI.Interface.Models.Dto;
using Server.WebAPI.Interface.Models.Requests.V2;

namespace Server.WebAPI.Interface.Translators
{
    public class OpenSourceParamsTranslator : IOpenSourceParamsTranslator
    {
        public IOpenSourceParams ConvertFromDto(SourceOpenParamsDto dto)
        {
            ValueGuard.ThrowIfNull(dto, nameof(dto));

            // Stays null unless a Sqx DTO is supplied, so callers must handle a null result for
            // any other request.
            IOpenSourceParams openSourceParams = null;
            if (dto.SqxOpenSourceParamDto != null)
            {
                openSourceParams = ConvertSqxOpenSourceParams(dto.SqxOpenSourceParamDto);
            }

            return openSourceParams;
        }

        private SqxOpenSourceParams ConvertSqxOpenSourceParams(
            SqxOpenSourceParamDto dto)
        {
            // Only Rate and StartTime are carried over.
            return new SqxOpenSourceParams
                   {
                       Rate = dto.Rate, StartTime = dto.StartTime,
                   };
        }
    }
}

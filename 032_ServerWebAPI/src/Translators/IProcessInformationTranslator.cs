/*
 * Converts an IProcessInformation value from Core.Utility.Abstractions into the API's
 * ProcessInformationDto.
 */
using Core.Utility.Abstractions;
using Server.WebAPI.Interface.Models;

namespace Server.WebAPI.Translators
{
    public interface IProcessInformationTranslator
    {
        ProcessInformationDto TranslateProcessInformationToDto(IProcessInformation processInformation);
    }
}

/*
 * Declares conversions between provider name strings and SourceDefinitionType values, with
 * ToProviderName overloaded to also accept a server-side ProviderDto.
 */
using Client.Cli.WebAPI.WallServer;
using ProviderDto = Server.WebAPI.Interface.Models.ProviderDto;

namespace Client.Cli.Services
{
    public interface IProviderNameTranslationService
    {
        string ToProviderName(SourceDefinitionType provider);
        string ToProviderName(ProviderDto provider);
        SourceDefinitionType ToSourceDefinitionType(string provider);
        string ConvertDefinitionTypeToString(SourceDefinitionType definitionType);
    }
}

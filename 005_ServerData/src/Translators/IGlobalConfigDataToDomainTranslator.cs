/*
 * Converts shared global media and wall configuration data into their domain counterparts, using
 * two Translate overloads chosen by argument type.
 */
namespace Server.Data.Translators
{
    using Server.Domain.Models.GlobalConfig;

    internal interface IGlobalConfigDataToDomainTranslator
    {
        GlobalMediaConfig Translate(Shared.Data.Models.GlobalConfig.GlobalMediaConfig dataGlobalMediaConfig);

        GlobalWallConfig Translate(Shared.Data.Models.GlobalConfig.GlobalWallConfig dataGlobalWallConfig);
    }
}

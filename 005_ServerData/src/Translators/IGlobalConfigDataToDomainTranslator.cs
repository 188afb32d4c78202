namespace Server.Data.Translators
{
    using Server.Domain.Models.Config;
    using Server.Domain.Models.GlobalConfig;

    using Shared.Data.MappedGlobalConfig;

    internal interface IGlobalConfigDataToDomainTranslator
    {
        GlobalMediaConfig Translate(Shared.Data.Models.GlobalConfig.GlobalMediaConfig dataGlobalMediaConfig);

        GlobalWallConfig Translate(Shared.Data.Models.GlobalConfig.GlobalWallConfig dataGlobalWallConfig);
    }
}

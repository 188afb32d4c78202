/*
 * Maps the stored global media and wall configuration models to their domain counterparts. It
 * copies fields and rebuilds the nested browser and feature-toggle objects. There are no null
 * checks here; GlobalConfigDataService calls it only with documents that loaded.
 */
namespace Server.Data.Translators
{
    using Domain.Models.GlobalConfig;

    using JetBrains.Annotations;

    internal sealed class GlobalConfigDataToDomainTranslator : IGlobalConfigDataToDomainTranslator
    {
        public GlobalMediaConfig Translate(Shared.Data.Models.GlobalConfig.GlobalMediaConfig dataGlobalMediaConfig)
        {
            return
                new GlobalMediaConfig
                {
                    GlobalSourceLibraryPath = dataGlobalMediaConfig.GlobalSourceLibraryPath
                };
        }

        [NotNull]
        public GlobalWallConfig Translate(Shared.Data.Models.GlobalConfig.GlobalWallConfig dataGlobalWallConfig)
        {
            // BrowserConfiguration and FeatureToggles on the data model must be non-null or this
            // throws. The browser control type is cast by numeric value, so the data and domain
            // enums must keep matching values.
            return new GlobalWallConfig
                   {
                       BrowserConfiguration = new BrowserConfiguration
                                              {
                                                  BrowserControlType = (Domain.Enums.BrowserControlType)dataGlobalWallConfig.BrowserConfiguration.BrowserControlType,
                                                  CommandLineArguments = dataGlobalWallConfig.BrowserConfiguration.CommandLineArguments
                                              },
                       FeatureToggles = new FeatureToggles
                                        {
                                            DisableHwndHostLeakFix = dataGlobalWallConfig.FeatureToggles.DisableHwndHostLeakFix,
                                            DisableForegroundWindowFix = dataGlobalWallConfig.FeatureToggles.DisableForegroundWindowFix
                                        },
                       EnableSwaggerUI = dataGlobalWallConfig.EnableSwaggerUI
                   };
        }
    }
}

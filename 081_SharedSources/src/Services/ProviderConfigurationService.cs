using Raven.Client.Documents;
using Shared.Sources.DataServices;
using Shared.Sources.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;
using Server.Domain.Models.Defaults.DefaultModel;
using Server.Domain.Models.Defaults.Enum;
using Server.Domain.Models.Defaults.Interface;
using Server.Domain.Models.Defaults.PropertyModel;
using Shared.Data.Enums;
using System.Windows.Media;
using NativeAPIs.ManagedSqx.Enums;
using Shared.Data.Models.Sources.Defaults.Enum;
using Shared.Data.Models.Sources.Defaults.PropertyModel;
using Shared.Sources.Translators.Sources.Default.CommonTranslator;

namespace Shared.Sources.Services
{
    public class ProviderConfigurationService : IProviderConfigurationService
    {
        private readonly IProviderConfigurationDataService providerConfigurationDataService;
        private List<ProviderConfigBase> providerConfigs;

        public ProviderConfigurationService(IProviderConfigurationDataService providerConfigurationDataService)
        {
            this.providerConfigurationDataService = providerConfigurationDataService;
        }

        public IReadOnlyCollection<ProviderConfigBase> ProviderConfigs => providerConfigs;

        public async Task InitialiseAsync(IDocumentStore documentStore)
        {
            providerConfigurationDataService.Initialise(documentStore);
            providerConfigs = await providerConfigurationDataService.GetAllConfigurationsAsync();
        }

        public async Task<T> RefreshConfiguration<T>() where T : ProviderConfigBase
        {
            providerConfigs = await providerConfigurationDataService.GetAllConfigurationsAsync();
            return providerConfigs.OfType<T>().FirstOrDefault();
        }

        public T GetConfiguration<T>() where T : ProviderConfigBase
        {
            return providerConfigs.OfType<T>().FirstOrDefault();
        }

        public async Task SaveConfigurationAsync(ProviderConfigBase providerConfig)
        {
            if (!providerConfigs.Contains(providerConfig))
            {
                providerConfigs.Add(providerConfig);
            }

            providerConfig.LastUpdated = DateTime.Now;
            await providerConfigurationDataService.SaveConfigurationAsync(providerConfig);
        }

        public async Task SaveAllConfigsAsync()
        {
            foreach (var providerConfigBase in providerConfigs)
            {
                providerConfigBase.LastUpdated = DateTime.Now;
                await providerConfigurationDataService.SaveConfigurationAsync(providerConfigBase);
            }
        }

        public async Task MigrateSourceDefaults()
        {
            var saveNeeded = false;
            foreach (var providerConfigBase in providerConfigs)
            {
                if (providerConfigBase is PdfProviderConfig pdfProviderConfig)
                {
                    if (pdfProviderConfig.ProviderDefaults == null)
                    {
                        pdfProviderConfig.ProviderDefaults = new PdfSourceDefaults(true);
                        saveNeeded = true;
                    }
                }
                else if (providerConfigBase is WebProviderConfig webProviderConfig)
                {
                    if (webProviderConfig.ProviderDefaults == null)
                    {
                        webProviderConfig.ProviderDefaults = new WebSourceDefaults(true);
                        saveNeeded = true;
                    }
                }
                else if (providerConfigBase is AccProviderConfig accProviderConfig)
                {
                    if (accProviderConfig.ProviderDefaults == null)
                    {
                        accProviderConfig.ProviderDefaults = new AccSourceDefaults(true);
                        accProviderConfig.ProviderDefaults.Defaults[DefaultTypes.AspectRatioLocked] = new BoolPropertyDefault(accProviderConfig.AspectRatioLockedByDefault);
                        saveNeeded = true;
                    }
                }
                else if (providerConfigBase is RgbProviderConfig rgbProviderConfig)
                {
                    if (rgbProviderConfig.ProviderDefaults == null)
                    {
                        rgbProviderConfig.ProviderDefaults = new RgbSourceDefaults(true);
                        rgbProviderConfig.ProviderDefaults.Defaults[DefaultTypes.AspectRatioLocked] = new BoolPropertyDefault(rgbProviderConfig.AspectRatioLockedByDefault);
                        saveNeeded = true;
                    }
                    if (!rgbProviderConfig.ProviderDefaults.Defaults.ContainsKey(DefaultTypes.BorderColourNotSelectable))
                    {
                        rgbProviderConfig.ProviderDefaults.Defaults[DefaultTypes.BorderColourNotSelectable] = new ColourPropertyDefault(Color.FromArgb(0x80, 0xff, 0x4f, 0x4f));
                        rgbProviderConfig.ProviderDefaults.Defaults[DefaultTypes.BorderColourSelectable] = new ColourPropertyDefault(Colors.Transparent);
                        saveNeeded = true;
                    }
                }
                else if (providerConfigBase is SqxProviderConfig sqxProviderConfig)
                {
                    if (sqxProviderConfig.ProviderDefaults == null)
                    {
                        sqxProviderConfig.ProviderDefaults = new SqxSourceDefaults(true);
                        sqxProviderConfig.ProviderDefaults.Defaults[DefaultTypes.AspectRatioLocked] = new BoolPropertyDefault(sqxProviderConfig.AspectRatioLockedByDefault);
                        saveNeeded = true;
                    }

                    if (!sqxProviderConfig.ProviderDefaults.Defaults.ContainsKey(DefaultTypes.BorderColourNotSelectable))
                    {
                        sqxProviderConfig.ProviderDefaults.Defaults[DefaultTypes.BorderColourNotSelectable] = new ColourPropertyDefault(Color.FromArgb(0x80, 0xff, 0x4f, 0x4f));
                        sqxProviderConfig.ProviderDefaults.Defaults[DefaultTypes.BorderColourSelectable] = new ColourPropertyDefault(Colors.Transparent);
                        saveNeeded = true;
                    }

                    if (!sqxProviderConfig.ProviderDefaults.Defaults.ContainsKey(DefaultTypes.SyncMode))
                    {
                        sqxProviderConfig.ProviderDefaults.Defaults[DefaultTypes.SyncMode] = new EnumPropertyDefault(SqxSyncMode.Disabled);
                        saveNeeded = true;
                    }

                    if (!sqxProviderConfig.ProviderDefaults.Defaults.ContainsKey(DefaultTypes.Encryption))
                    {
                        sqxProviderConfig.ProviderDefaults.Defaults[DefaultTypes.Encryption] = new EnumPropertyDefault(AesEncryptionMode.None);
                        saveNeeded = true;
                    }

                }
            }

            if (saveNeeded)
            {
                await SaveAllConfigsAsync();
            }
        }
    }
}

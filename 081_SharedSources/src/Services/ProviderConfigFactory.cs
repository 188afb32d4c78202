using Shared.Sources.Models;

namespace Shared.Sources.Services
{
    public class ProviderConfigFactory : IProviderConfigFactory
    {
        public TProviderConfig GetProviderConfig<TProviderConfig>() where TProviderConfig : ProviderConfigBase, new()
        {
            return new TProviderConfig();
        }
    }
}

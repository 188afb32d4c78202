using System.Linq;
using Shared.Sources.Models;
using Shared.Sources.Services;

namespace Shared.Sources.Services
{
    /// <summary>
    /// Creates instances of <see cref="ProviderConfigBase"/> from configuration settings
    /// and maintains corresponding instances inside the CFE configuration.
    /// </summary>
    /// <remarks>
    /// The pupose of this class is to de-couple the configuration file format from the in-memory format of these settings.
    /// </remarks>
    public interface IProviderConfigFactory
    {
        /// <summary>
        /// Creates or refreshes the specified <typeparamref name="TProviderConfig"/> instance from data in the CFE configuration.
        /// </summary>
        TProviderConfig GetProviderConfig<TProviderConfig>() where TProviderConfig : ProviderConfigBase, new();
    }
}

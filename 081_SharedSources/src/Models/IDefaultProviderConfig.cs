/*
 * Marks a provider configuration that carries a set of source defaults.
 */
using Server.Domain.Models.Defaults.Interface;

namespace Shared.Sources.Models
{
    public interface IDefaultProviderConfig
    {
        ISourceDefaults ProviderDefaults { get; set; }
    }
}

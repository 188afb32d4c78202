/*
 * Marks a provider configuration that says whether aspect ratio starts locked.
 */
using Server.Domain.Models.Defaults.Interface;

namespace Shared.Sources.Models
{
    public interface IAspectRatioSupportedProviderConfig
    {
        bool AspectRatioLockedByDefault { get; set; }
    }
}

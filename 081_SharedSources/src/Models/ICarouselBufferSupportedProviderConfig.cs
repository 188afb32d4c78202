/*
 * Marks a provider configuration that carries a default carousel buffer duration.
 */
using Server.Domain.Models.Defaults.Interface;
using System;

namespace Shared.Sources.Models
{
    public interface ICarouselBufferSupportedProviderConfig
    {
        TimeSpan DefaultCarouselBuffer { get; set; }
    }
}

/*
 * Banner contract of id, name and lifetime; BannerDefinition implements it.
 */
using Client.Domain.Enums;
using System;

namespace Client.Domain.Asset
{
    public interface IBannerDefinition
    {
        Guid BannerId { get; set; }
        string Name { get; set; }
        SourceDefinitionLifetime Lifetime { get; set; }
    }
}

/*
 * Identifies a banner definition by Guid and name, and gives its source definition lifetime.
 */
using Server.WebAPI.Interface.Models.Enums;
using System;

namespace Server.WebAPI.Interface.Models.Asset
{
    public class BannerDefinitionDto
    {
        public Guid BannerDefinitionId { get; set; }
        public string Name { get; set; }
        public SourceDefinitionLifetime Lifetime { get; set; }
    }
}

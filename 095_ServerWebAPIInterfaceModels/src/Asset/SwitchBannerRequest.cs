/*
 * Replaces the banner in an existing region with another banner definition.
 */
using System;

namespace Server.WebAPI.Interface.Models.Asset
{
    public class SwitchBannerRequest
    {
        public Guid CurrentBannerRegionId { get; set; }
        public Guid NewBannerDefinitionId { get; set; }
    }
}

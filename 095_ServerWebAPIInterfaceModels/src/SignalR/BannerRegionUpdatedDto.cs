/*
 * Wraps an updated banner region together with a fixed, type-level Description label.
 */
using Server.WebAPI.Interface.Models.Asset;

namespace Server.WebAPI.Interface.Models.SignalR
{
    public class BannerRegionUpdatedDto
    {
        public static string Description => "BannerRegionUpdated";

        public BannerRegionDto BannerRegionDto { get; set; }
    }
}

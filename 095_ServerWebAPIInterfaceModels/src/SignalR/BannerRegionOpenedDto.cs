/*
 * Wraps an opened banner region; Description is static, so it belongs to the type rather than to
 * each instance.
 */
using Server.WebAPI.Interface.Models.Asset;

namespace Server.WebAPI.Interface.Models.SignalR
{
    public class BannerRegionOpenedDto
    {
        public static string Description => "BannerRegionOpened";

        public BannerRegionDto BannerRegionDto { get; set; }
    }
}

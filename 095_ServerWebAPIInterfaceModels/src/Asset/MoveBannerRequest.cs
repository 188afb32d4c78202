/*
 * Asks for the banner region with the given Guid to move to a new rectangle.
 */
using Server.WebAPI.Interface.Models.Primitives;
using System;

namespace Server.WebAPI.Interface.Models.Asset
{
    public class MoveBannerRequest
    {
        public RectangleDto AreaMoveTo { get; set; }
        public Guid BannerRegionId { get; set; }
    }
}

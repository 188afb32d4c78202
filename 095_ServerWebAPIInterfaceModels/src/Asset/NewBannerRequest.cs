/*
 * Requests placing a banner from a definition at a drop point under a CLI reference id. The
 * dimensions and font-size override values are each paired with a boolean flag.
 */
using Server.WebAPI.Interface.Models.Primitives;
using System;

namespace Server.WebAPI.Interface.Models.Asset
{
    public class NewBannerRequest
    {
        public SizeDto BannerDropPoint { get; set; }
        public Guid BannerDefinitionId { get; set; }
        public int CliReferenceId { get; set; }
        public bool OverrideDimensions { get; set; }
        public RectangleDto DimensionsAreaOverride { get; set; }
        public bool OverrideFontSize { get; set; }
        public int FontSizeOverride { get; set; }
    }
}

/*
 * Describes a banner on the wall: its rectangle, the definition it shows, its IBanner instance,
 * and the font size and margin used for display.
 */
using System;
using System.Drawing;

namespace Server.Domain.Models.Asset
{
    using NativeAPIs.Shared.Banners.Interfaces;

    public interface IBannerRegion
    {
        event EventHandler RegionMoved;

        Rectangle BannerArea { get; set; }

        Guid BannerRegionId { get; set; }

        IBannerDefinition BannerDefinition { get; set; }

        IBanner BannerInstance { get; set; }

        int DisplayFontSize { get; set; }

        int DisplayMargin { get; set; }

        int CliReferenceId { get; set; }

        void AdjustDisplayFontSize();

        /// <summary>
        /// Reports an out-of-range font only by throwing.
        /// </summary>
        void IsFontSizeValidWithNewHeight(int height);
    }
}

/*
 * Places a banner definition on the wall as a rectangle with its own display font size and margin.
 * Changing BannerArea raises RegionMoved, but only when the rectangle really differs.
 * IsFontSizeValidWithNewHeight checks a proposed height against the allowed font range.
 * AdjustDisplayFontSize derives the display font size from the current height. Both read
 * BannerDefinition's FontModel, so a definition must be set before either is called.
 */
using System;
using System.Drawing;

namespace Server.Domain.Models.Asset
{
    using NativeAPIs.Shared.Banners.Interfaces;

    using Server.Domain.Consts;

    public class BannerRegion : IBannerRegion
    {
        private Rectangle bannerArea;
        private IBannerDefinition bannerDefinition;
        private IBanner bannerInstance;

        public event EventHandler RegionMoved;

        public Rectangle BannerArea
        {
            get => this.bannerArea;
            set
            {
                // Rectangle equality compares position and size, so a move, a resize or both
                // raises the event.
                if (this.bannerArea == value)
                {
                    return;
                }

                this.bannerArea = value;
                this.RegionMoved?.Invoke(this, EventArgs.Empty);
            }
        }

        public int DisplayFontSize { get; set; }

        public int DisplayMargin { get; set; }

        public Guid BannerRegionId { get; set; }

        public IBannerDefinition BannerDefinition
        {
            get => this.bannerDefinition;
            set
            {
                if (this.bannerDefinition == value)
                {
                    return;
                }

                this.bannerDefinition = value;
            }
        }

        public IBanner BannerInstance
        {
            get => this.bannerInstance;
            set
            {
                if (this.bannerInstance == value)
                {
                    return;
                }

                this.bannerInstance = value;
            }
        }

        public int CliReferenceId { get; set; }

        /// <summary>
        /// Returns nothing; a height passes unless this throws.
        /// </summary>
        public void IsFontSizeValidWithNewHeight(int height)
        {
            // Works the height formula backwards. Height 96 with margin 8 and factor 96/72 gives
            // round(80 / 1.333) = 60, which is in range. Height 16 with margin 8 gives 0, which is
            // below 6 and throws.
            int calculatedFontSize = (int)Math.Round((height - (2 * this.DisplayMargin)) / this.bannerDefinition.FontModel.FontScalingFactor);

            if (calculatedFontSize < BannerConstants.MinimumFontSize || calculatedFontSize > BannerConstants.MaximumFontSize)
            {
                throw new Core.Utility.Exceptions.BannerFontOutOfRangeException(string.Empty);
            }
        }

        public void AdjustDisplayFontSize()
        {
            // Truncates rather than rounds and applies only the minimum of 6, with no upper cap.
            // Height 40, margin 5 and factor 96/72 give (int)22.5 = 22.
            int calculatedFontSize = (int)((this.BannerArea.Height - (2 * this.DisplayMargin)) / this.bannerDefinition.FontModel.FontScalingFactor);
            this.DisplayFontSize = calculatedFontSize > BannerConstants.MinimumFontSize ? calculatedFontSize : BannerConstants.MinimumFontSize;
        }
    }
}

/*
 * Asset holding a banner's settings: text, RSS feed fields, font, colours, margin, width, blink
 * and scroll speeds, RSS refresh interval and text alignment, on top of AssetBase's id, name, wall
 * and timestamp.
 */
using Shared.Data.Enums;
using System;
using System.Drawing;

namespace Shared.Data.Models.Assets {
    public class BannerData : AssetBase {
        public Guid BannerDefinitionId { get; set; }

        public bool IsRssStream { get; set; }

        public string RssUrl { get; set; }

        public string RssDelimiter { get; set; }

        public string RssSeparator { get; set; }

        public bool IsRssBrief { get; set; }

        public string TextField { get; set; }

        /// <summary>
        /// System.Drawing.Color, not the WPF colour type used by the source defaults.
        /// </summary>
        public Color FontColour { get; set; }

        public string FontName { get; set; }

        public int FontSize { get; set; }

        public Color BackgroundColour { get; set; }

        public bool IsBackgroundTransparent { get; set; }

        public int Margin { get; set; }

        public int DefaultWidth { get; set; }

        public BannerBlinkSpeed FlashSpeed { get; set; }

        public BannerScrollSpeed ScrollSpeed { get; set; }

        /// <summary>
        /// A TimeSpan, so the refresh interval keeps its unit when stored.
        /// </summary>
        public TimeSpan RssRefreshRate { get; set; }

        public TextAlignment TextAlignment { get; set; }

        public bool IsDirectionRight { get; set; }
    }
}

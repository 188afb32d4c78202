/*
 * Holds every editable banner definition setting: identity, media location, RSS feed options,
 * text, font, colours, layout and motion. The constructor gives each one a default, so a new
 * instance is complete without further setup.
 */
using Server.Domain.Enums;
using Server.WebAPI.Interface.Models.Osd;
using System;

namespace Server.WebAPI.Interface.Models.Asset
{
    public class BannerDefinitionEditDto
    {
        public BannerDefinitionEditDto()
        {
            // Each new instance gets its own fresh Guid, distinct from any existing definition's
            // id.
            BannerDefinitionId = Guid.NewGuid();
            // Text fields start empty rather than null.
            Name = string.Empty;
            MediaLocation = MediaLocation.GlobalShared;
            IsRssStream = false;
            RssUrl = string.Empty;
            TextField = string.Empty;
            FontSize = 72;
            // All four channels at 255 give opaque white text.
            FontColour = new ColourDto(){A = 255, B = 255, G = 255, R = 255};
            FontName = string.Empty;
            // Alpha and blue at 255, with red and green at 0, give an opaque blue background.
            BackgroundColour = new ColourDto(){A = 255, B = 255, G = 0, R = 0};
            IsBackgroundTransparent = false;
            Margin = 0;
            DefaultWidth = 960;
            FlashSpeed = BannerBlinkSpeed.Off;
            ScrollSpeed = BannerScrollSpeed.Medium;
            IsDirectionRight = false;
            // The default RSS refresh interval is 10 minutes.
            RssRefreshTimeInMinutes = 10;
            RssDelimiter = "●";
            RssSeparator = "-";
            IsRssBrief = false;
            TextAlignment = TextAlignment.Centre;
        }

        public Guid BannerDefinitionId { get; set; }
        public string Name { get; set; }
        public MediaLocation MediaLocation { get; set; }

        public bool IsRssStream { get; set; }
        public string RssUrl { get; set; }
        public string RssDelimiter { get; set; }
        public string RssSeparator { get; set; }
        public bool IsRssBrief { get; set; }

        public string TextField { get; set; }
        public ColourDto FontColour { get; set; }
        public string FontName { get; set; }
        public int FontSize { get; set; }
        public ColourDto BackgroundColour { get; set; }
        public bool IsBackgroundTransparent { get; set; }
        public int Margin { get; set; }
        public int DefaultWidth { get; set; }
        public BannerBlinkSpeed FlashSpeed { get; set; }
        public BannerScrollSpeed ScrollSpeed { get; set; }
        public bool IsDirectionRight { get; set; }
        public int RssRefreshTimeInMinutes { get; set; }
        public TextAlignment TextAlignment { get; set; }
    }
}

/*
 * Serializable banner settings stored in a layout: placement and size, font and margin, colours as
 * packed ARGB integers, fixed text or RSS feed options, and flash, scroll, direction and alignment
 * values. It holds plain fields with no logic of its own.
 */
namespace Server.Domain.Models.Layouts
{
    using System;

    [Serializable]
    public class LayoutBanner
    {
        public Guid BannerDefinitionId;
        
        public string BannerName;

        public int BannerNumber;

        public int X;

        public int Y;

        public int Width;

        public int Height;
        
        public int FontSize;
        
        public int Margin;
        
        public bool IsRssStream;

        public string RssUrl;

        public string RssDelimiter;

        public string RssSeparator;

        public bool IsRssBrief;

        public int RssRefreshRateMinutes;

        public string TextField;

        public int FontColourArgb;

        public string FontName;

        public int BackgroundColourArgb;

        public bool IsBackgroundTransparent;

        public int DefaultFontSize;

        public int DefaultMargin;

        public int DefaultWidth;

        public int FlashSpeed;

        public int ScrollSpeed;

        public bool IsDirectionRight;

        public int TextAlignment;
    }
}

/*
 * Describes a banner's settings as BannerDefinition implements them: identity, owning wall, RSS or
 * fixed text, font, colours, margin, size and motion. DefaultHeight and FontName have getters
 * only, because BannerDefinition derives them from size, margin and scaling factor, and from
 * FontModel. Update copies settings from another banner. UpdateFontScaling accepts a new scaling
 * factor only for the same font name.
 */
using System;
using System.Drawing;

namespace Server.Domain.Models.Asset
{
    using Server.Domain.Enums;

    public interface IBannerDefinition
    {
        string Id { get; set; }

        Guid BannerDefinitionId { get; set; }

        string BannerName { get; set; }

        Guid WallId { get; set; }

        MediaLocation MediaLocation { get; }

        SourceDefinitionLifetime Lifetime { get; set; }

        bool IsRssStream { get; set; }

        string RssUrl { get; set; }

        string RssDelimiter { get; set; }

        string RssSeparator { get; set; }

        bool IsRssBrief { get; set; }

        string TextField { get; set; }

        Color FontColour { get; set; }

        FontInformation FontModel { get; set; }

        string FontName { get; }

        int FontSize { get; set; }

        Color BackgroundColour { get; set; }

        bool IsBackgroundTransparent { get; set; }

        int Margin { get; set; }

        int DefaultWidth { get; set; }

        int DefaultHeight { get; }

        BannerBlinkSpeed FlashSpeed { get; set; }

        BannerScrollSpeed ScrollSpeed { get; set; }

        bool IsDirectionRight { get; set; }

        TimeSpan RssRefreshRate { get; set; }

        TextAlignment TextAlignment { get; set; }

        void Update(IBannerDefinition bannerDefinition);

        void UpdateFontScaling(FontInformation model);
    }
}

/*
 * Converts banner assets between the stored BannerData form and the domain IBannerDefinition, in
 * both directions and for whole lists. Fields are copied one to one, with two exceptions. The font
 * name lives inside FontModel on the domain side but is flat on the data side. The speed and
 * alignment enums are converted by numeric value between the data and domain enum types.
 */
namespace Server.Data.Translators.Asset
{
    using global::Server.Domain.Models.Asset;

    using Shared.Data.Models.Assets;

    using System.Collections.Generic;

    public class BannerTranslationService : IBannerTranslationService
    {
        /// <summary>
        /// Keeps input order, converting each item with TranslateBannerBaseToBannerDefinition. An
        /// empty list gives an empty list; a null list throws when enumerated.
        /// </summary>
        public List<IBannerDefinition> TranslateBannersToBannerDefinitions(List<BannerData> banners)
        {
            var bannerDefinitions = new List<IBannerDefinition>();

            foreach (var bannerData in banners)
            {
                bannerDefinitions.Add(this.TranslateBannerBaseToBannerDefinition(bannerData));
            }

            return bannerDefinitions;
        }

        /// <summary>
        /// definition.FontModel must not be null, because its FontName is read directly.
        /// </summary>
        public BannerData TranslateBannerDefinitionToBannerData(IBannerDefinition definition)
        {
            // Enum casts keep the numeric value, so a domain member with value 2 becomes whichever
            // data member has value 2. Both enum sets must keep matching values; a value with no
            // matching member passes through unnamed.
            var bannerData = new BannerData
                             {
                                 Id = definition.Id,
                                 BannerDefinitionId = definition.BannerDefinitionId,
                                 WallId = definition.WallId,
                                 Name = definition.BannerName,
                                 IsRssStream = definition.IsRssStream,
                                 RssUrl = definition.RssUrl,
                                 RssDelimiter = definition.RssDelimiter,
                                 RssSeparator = definition.RssSeparator,
                                 IsRssBrief = definition.IsRssBrief,
                                 TextField = definition.TextField,
                                 FontColour = definition.FontColour,
                                 FontName = definition.FontModel.FontName,
                                 FontSize = definition.FontSize,
                                 BackgroundColour = definition.BackgroundColour,
                                 IsBackgroundTransparent = definition.IsBackgroundTransparent,
                                 Margin = definition.Margin,
                                 DefaultWidth = definition.DefaultWidth,
                                 FlashSpeed = (Shared.Data.Enums.BannerBlinkSpeed)definition.FlashSpeed,
                                 ScrollSpeed = (Shared.Data.Enums.BannerScrollSpeed)definition.ScrollSpeed,
                                 RssRefreshRate = definition.RssRefreshRate,
                                 TextAlignment = (Shared.Data.Enums.TextAlignment)definition.TextAlignment,
                                 IsDirectionRight = definition.IsDirectionRight
                             };

            return bannerData;
        }

        public IBannerDefinition TranslateBannerBaseToBannerDefinition(BannerData bannerData)
        {
            // WallId is nullable on the data side and becomes its type's default when absent.
            // FontModel = { ... } is a nested initializer. It sets FontName on the FontModel
            // instance the new BannerDefinition already holds rather than creating one, so that
            // instance must exist.
            return new BannerDefinition
                   {
                       Id = bannerData.Id,
                       WallId = bannerData.WallId.GetValueOrDefault(),
                       BannerName = bannerData.Name,
                       BannerDefinitionId = bannerData.BannerDefinitionId,
                       IsRssStream = bannerData.IsRssStream,
                       RssUrl = bannerData.RssUrl,
                       RssDelimiter = bannerData.RssDelimiter,
                       RssSeparator = bannerData.RssSeparator,
                       IsRssBrief = bannerData.IsRssBrief,
                       TextField = bannerData.TextField,
                       FontColour = bannerData.FontColour,
                       FontSize = bannerData.FontSize,
                       BackgroundColour = bannerData.BackgroundColour,
                       IsBackgroundTransparent = bannerData.IsBackgroundTransparent,
                       Margin = bannerData.Margin,
                       DefaultWidth = bannerData.DefaultWidth,
                       FlashSpeed = (global::Server.Domain.Enums.BannerBlinkSpeed)bannerData.FlashSpeed,
                       ScrollSpeed = (global::Server.Domain.Enums.BannerScrollSpeed)bannerData.ScrollSpeed,
                       RssRefreshRate = bannerData.RssRefreshRate,
                       FontModel =
                       {
                           FontName = bannerData.FontName
                       },
                       TextAlignment = (global::Server.Domain.Enums.TextAlignment)bannerData.TextAlignment,
                       IsDirectionRight = bannerData.IsDirectionRight
                   };
        }
    }
}

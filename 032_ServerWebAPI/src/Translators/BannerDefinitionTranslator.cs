/*
 * Converts banner definitions between the Web API request and DTO shapes and the domain
 * BannerDefinition. The two create methods build a new persistent definition, either from a
 * NewBannerDefinitionRequest's EditModel or from a BannerDefinitionEditDto. Colours are copied
 * channel by channel and refresh minutes become a TimeSpan. The two translate methods go the other
 * way: one builds a short summary DTO and the other a full edit DTO. The injected provider
 * supplies the wall id only when the media location is URMShare.
 */
using System;
using System.Drawing;
using Core.Utility;
using Core.Utility.Interfaces;
using Server.Domain.Enums;
using Server.Domain.Models.Asset;
using Server.WebAPI.Interface.Models.Asset;
using Server.WebAPI.Interface.Models.Osd;

namespace Server.WebAPI.Translators
{
    public class BannerDefinitionTranslator : IBannerDefinitionTranslator
    {
        /// <summary>
        /// Supplies the wall id stamped on definitions whose media lives on the URM share.
        /// </summary>
        private readonly IWallIdProvider wallIdProvider;

        public BannerDefinitionTranslator(IWallIdProvider wallIdProvider)
        {
            this.wallIdProvider = wallIdProvider;
        }

        public IBannerDefinition CreateNewBannerDefinition(NewBannerDefinitionRequest request)
        {
            // A null request throws here. EditModel itself is not checked, so a null EditModel
            // fails at its first access inside the initializer.
            ValueGuard.ThrowIfNull(request, "request");
            // Lifetime is always Persistent, whatever the request holds. WallId is the provider's
            // wall id for URMShare and Guid.Empty for any other location. Each colour channel must
            // be 0–255 or Color.FromArgb throws ArgumentException. FontModel = { FontName = … }
            // has no new, so it sets FontName on the FontModel the BannerDefinition already holds;
            // if that is null it throws NullReferenceException. A refresh time of 15 becomes a
            // TimeSpan of 15 minutes.
            var newDefinition = new BannerDefinition
            {
                BannerName = request.EditModel.Name,
                BannerDefinitionId = request.EditModel.BannerDefinitionId,
                Lifetime = SourceDefinitionLifetime.Persistent,
                WallId = (request.EditModel.MediaLocation == MediaLocation.URMShare) ? wallIdProvider.WallId : Guid.Empty,
                IsRssStream = request.EditModel.IsRssStream,
                RssUrl = request.EditModel.RssUrl,
                RssDelimiter = request.EditModel.RssDelimiter,
                RssSeparator = request.EditModel.RssSeparator,
                IsRssBrief = request.EditModel.IsRssBrief,
                TextField = request.EditModel.TextField,
                FontColour = Color.FromArgb(request.EditModel.FontColour.A, request.EditModel.FontColour.R, request.EditModel.FontColour.G, request.EditModel.FontColour.B),
                FontModel =
                {
                    FontName = request.EditModel.FontName
                },    
                FontSize = request.EditModel.FontSize,
                BackgroundColour = Color.FromArgb(request.EditModel.BackgroundColour.A, request.EditModel.BackgroundColour.R, request.EditModel.BackgroundColour.G, request.EditModel.BackgroundColour.B),
                IsBackgroundTransparent = request.EditModel.IsBackgroundTransparent,
                Margin = request.EditModel.Margin,
                DefaultWidth = request.EditModel.DefaultWidth,
                FlashSpeed = request.EditModel.FlashSpeed,
                ScrollSpeed = request.EditModel.ScrollSpeed,
                IsDirectionRight = request.EditModel.IsDirectionRight,
                RssRefreshRate = TimeSpan.FromMinutes(request.EditModel.RssRefreshTimeInMinutes),
                TextAlignment = request.EditModel.TextAlignment,
            };
            return newDefinition;
        }

        /// <summary>
        /// This is the same mapping as CreateNewBannerDefinition, but it reads the edit DTO's
        /// fields directly instead of going through a request's EditModel.
        /// </summary>
        public IBannerDefinition CreateBannerDefinition(BannerDefinitionEditDto request)
        {
            ValueGuard.ThrowIfNull(request, "request");
            // The same rules apply here: Lifetime is Persistent, WallId is set only for URMShare,
            // channels must be 0–255, and FontName goes into the existing FontModel rather than a
            // new one.
            var newDefinition = new BannerDefinition
            {
                BannerName = request.Name,
                BannerDefinitionId = request.BannerDefinitionId,               
                Lifetime = SourceDefinitionLifetime.Persistent,
                WallId = (request.MediaLocation == MediaLocation.URMShare) ? wallIdProvider.WallId : Guid.Empty,

                IsRssStream = request.IsRssStream,
                RssUrl = request.RssUrl,
                RssDelimiter = request.RssDelimiter,
                RssSeparator = request.RssSeparator,
                IsRssBrief = request.IsRssBrief,

                TextField = request.TextField,
                FontColour = Color.FromArgb(request.FontColour.A, request.FontColour.R, request.FontColour.G, request.FontColour.B),

                FontSize = request.FontSize,
                BackgroundColour = Color.FromArgb(request.BackgroundColour.A, request.BackgroundColour.R, request.BackgroundColour.G, request.BackgroundColour.B),
                IsBackgroundTransparent = request.IsBackgroundTransparent,
                Margin = request.Margin,
                DefaultWidth = request.DefaultWidth,
                FlashSpeed = request.FlashSpeed,
                ScrollSpeed = request.ScrollSpeed,
                IsDirectionRight = request.IsDirectionRight,
                RssRefreshRate = TimeSpan.FromMinutes(request.RssRefreshTimeInMinutes),
                FontModel = 
                {
                    FontName = request.FontName
                },
                TextAlignment = request.TextAlignment
            };
            return newDefinition;
        }

        /// <summary>
        /// Only the id, name and lifetime are copied, for listing purposes.
        /// </summary>
        public BannerDefinitionDto TranslateDefinitionDto(IBannerDefinition bannerDefinition)
        {
            ValueGuard.ThrowIfNull(bannerDefinition, "bannerDefinition"); 

            // Lifetime is cast by numeric value from the domain enum to the interface enum, so the
            // two enums must give matching members the same underlying values.
            var result = new BannerDefinitionDto
            {
                BannerDefinitionId = bannerDefinition.BannerDefinitionId,
                Name = bannerDefinition.BannerName,
                Lifetime = (Interface.Models.Enums.SourceDefinitionLifetime)bannerDefinition.Lifetime
                   
            };
       
            return result;
        }

        /// <summary>
        /// There is no null guard here, so a null definition throws NullReferenceException at the
        /// first property read.
        /// </summary>
        public BannerDefinitionEditDto TranslateEditDefinitionDto(IBannerDefinition bannerDefinition)
        {
            // RssRefreshTimeInMinutes truncates the TimeSpan, so 90 seconds becomes 1 minute.
            // Whole minutes round-trip exactly with the create methods. FontModel is dereferenced,
            // so it must not be null.
            var result = new BannerDefinitionEditDto
            {
                BannerDefinitionId = bannerDefinition.BannerDefinitionId,
                Name = bannerDefinition.BannerName,
                MediaLocation = bannerDefinition.MediaLocation,

                IsRssStream = bannerDefinition.IsRssStream,
                RssUrl = bannerDefinition.RssUrl,
                RssDelimiter = bannerDefinition.RssDelimiter,
                RssSeparator = bannerDefinition.RssSeparator,
                IsRssBrief = bannerDefinition.IsRssBrief,

                TextField = bannerDefinition.TextField,

                FontColour = new ColourDto
                {
                    A = bannerDefinition.FontColour.A,
                    R = bannerDefinition.FontColour.R,
                    G = bannerDefinition.FontColour.G,
                    B = bannerDefinition.FontColour.B
                },
                FontName = bannerDefinition.FontModel.FontName,
                FontSize = bannerDefinition.FontSize,
                BackgroundColour = new ColourDto
                {
                    A = bannerDefinition.BackgroundColour.A,
                    R = bannerDefinition.BackgroundColour.R,
                    G = bannerDefinition.BackgroundColour.G,
                    B = bannerDefinition.BackgroundColour.B
                },
                IsBackgroundTransparent = bannerDefinition.IsBackgroundTransparent,
                Margin = bannerDefinition.Margin,
                DefaultWidth = bannerDefinition.DefaultWidth,
                FlashSpeed = bannerDefinition.FlashSpeed,
                ScrollSpeed = bannerDefinition.ScrollSpeed,
                IsDirectionRight = bannerDefinition.IsDirectionRight,
                RssRefreshTimeInMinutes = (int)bannerDefinition.RssRefreshRate.TotalMinutes,
                TextAlignment = bannerDefinition.TextAlignment

            };

            return result;
        }
    }
}

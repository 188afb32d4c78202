/*
 * Contract for converting between shared banner data objects and domain banner definitions, both
 * for a whole list and for a single item in either direction.
 */
using System.Collections.Generic;

using Server.Domain.Models.Asset;

using Shared.Data.Models.Assets;

namespace Server.Data.Translators.Asset
{
    public interface IBannerTranslationService
    {
        List<IBannerDefinition> TranslateBannersToBannerDefinitions(List<BannerData> banners);

        BannerData TranslateBannerDefinitionToBannerData(IBannerDefinition definition);

        IBannerDefinition TranslateBannerBaseToBannerDefinition(BannerData bannerData);
    }
}

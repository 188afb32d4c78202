/*
 * Contract for converting between shared favourite data objects and domain favourite definitions:
 * a list conversion from data to domain, plus single item conversions in both directions.
 */
using System.Collections.Generic;

using Server.Domain.Models.Asset;

using Shared.Data.Models.Assets;

namespace Server.Data.Translators.Asset
{
    public interface IFavouriteTranslationService
    {
        List<IFavouriteDefinition> TranslateFavouritesToFavouriteDefinitions(List<FavouriteData> favourites);

        FavouriteData TranslateFavouriteDefinitionToFavouriteData(IFavouriteDefinition definition);

        IFavouriteDefinition TranslateFavouriteBaseToFavouriteDefinition(FavouriteData favouriteData);
    }
}

/*
 * Converts favourites between the stored FavouriteData form and the domain IFavouriteDefinition.
 * In storage, the favourite's window is kept as XML through the layout serialisation service. Ids,
 * wall id and name are copied directly; the definition id maps between FavouriteDefinitionId and
 * DefinitionId.
 */
namespace Server.Data.Translators.Asset
{
    using Core.Utility;

    using global::Server.Domain.Models.Asset;

    using Shared.Data.Models.Assets;

    using System.Collections.Generic;

    using JetBrains.Annotations;

    public class FavouriteTranslationService : IFavouriteTranslationService
    {
        private readonly ILayoutSerialisationService layoutSerialisationService;

        public FavouriteTranslationService(ILayoutSerialisationService layoutSerialisationService)
        {
            this.layoutSerialisationService = layoutSerialisationService;
        }

        /// <summary>
        /// Keeps input order, converting each element with
        /// TranslateFavouriteBaseToFavouriteDefinition. An empty list gives an empty list.
        /// </summary>
        public List<IFavouriteDefinition> TranslateFavouritesToFavouriteDefinitions(List<FavouriteData> favourites)
        {
            var favouriteDefinitions = new List<IFavouriteDefinition>();

            foreach (var bannerData in favourites)
            {
                favouriteDefinitions.Add(this.TranslateFavouriteBaseToFavouriteDefinition(bannerData));
            }

            return favouriteDefinitions;
        }

        [NotNull]
        public FavouriteData TranslateFavouriteDefinitionToFavouriteData([NotNull] IFavouriteDefinition definition)
        {
            ValueGuard.ThrowIfNull(definition, nameof(definition));

            // If the window cannot be serialised, WindowXml is stored as an empty string, and
            // reading it back yields a null Window.
            var favouriteData = new FavouriteData
                             {
                                 Id = definition.Id,
                                 FavouriteDefinitionId = definition.DefinitionId,
                                 WallId = definition.WallId,
                                 Name = definition.Name,
                                 WindowXml = this.layoutSerialisationService.SerializeLayoutWindowToXml(definition.Window)
                             };

            return favouriteData;
        }

        public IFavouriteDefinition TranslateFavouriteBaseToFavouriteDefinition(FavouriteData favouriteData)
        {
            // A missing WallId becomes the default value of its type. Empty or whitespace
            // WindowXml gives a null Window rather than an error.
            return new FavouriteDefinition
                   {
                       Id = favouriteData.Id,
                       WallId = favouriteData.WallId.GetValueOrDefault(),
                       Name = favouriteData.Name,
                       DefinitionId = favouriteData.FavouriteDefinitionId,
                       Window = this.layoutSerialisationService.DeserializeLayoutWindowFromXml(favouriteData.WindowXml)
                   };
        }
    }
}

/*
 * Manages favourite definitions: adds and deletes them in both the asset data service and the
 * favourite definition repository, lists them from the repository, and tells the desktop server
 * client about ServerLocal ones. Adding first rejects a definition whose name matches an existing
 * one. It then saves to the asset store before the repository and notifies the desktop server only
 * after both have completed. Deleting looks the definition up in the repository first, because
 * both the asset deletion and the ServerLocal check need the full object rather than just its id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility.Exceptions;
using Server.Data.Services.Assets;
using Server.Domain.Enums;
using Server.Domain.Models.Asset;
using Server.ServiceReference;
using Shared.Sources.Interfaces;

namespace Server.Service.WallController.Operations.Favourite
{
    /// <inheritdoc />
    public class FavouriteDefinitionOperations : IFavouriteDefinitionOperations
    {
        private readonly IAssetDataService assetDataService;
        private readonly IFavouriteDefinitionRepository favouriteDefinitionRepository;
        private readonly IDesktopServerClient desktopServerClient;

        /// <summary>
        ///     Creates a new instance of the <see cref="FavouriteDefinitionOperations" /> class.
        /// </summary>
        /// <param name="assetDataService">The asset data service.</param>
        /// <param name="favouriteDefinitionRepository">The favourites definitions repository.</param>
        public FavouriteDefinitionOperations(IAssetDataService assetDataService, IFavouriteDefinitionRepository favouriteDefinitionRepository, IDesktopServerClient desktopServerClient)
        {
            this.assetDataService = assetDataService;
            this.favouriteDefinitionRepository = favouriteDefinitionRepository;
            this.desktopServerClient = desktopServerClient;
        }

        /// <inheritdoc />
        public async Task AddFavouriteDefinitionAsync(IFavouriteDefinition favouriteDefinition)
        {
            // The duplicate check runs before any save, so a clashing name leaves both stores
            // untouched.
            ThrowExceptionIfFavouriteIsDuplicate(favouriteDefinition);

            await assetDataService.SaveFavouriteDefinitionAsync(favouriteDefinition);
            await favouriteDefinitionRepository.AddFavouriteDefinitionAsync(favouriteDefinition);

            // Only ServerLocal definitions are reported to the desktop server; other media
            // locations are stored without a notification.
            if (favouriteDefinition.MediaLocation == MediaLocation.ServerLocal)
            {
                await desktopServerClient.ProcessAddedGlobalFavouriteDefinitionAsync(favouriteDefinition.Id);
            }
        }

        /// <inheritdoc />
        public async Task DeleteFavouriteDefinitionAsync(Guid definitionId)
        {
            // The lookup happens before either delete, because once the repository entry is
            // removed the definition could no longer be read for the asset deletion and the
            // location check.
            var definition = favouriteDefinitionRepository.GetFavouriteDefinition(definitionId);
            await assetDataService.DeleteFavouriteDefinitionAsync(definition);
            await favouriteDefinitionRepository.DeleteFavouriteDefinitionAsync(definitionId);

            if (definition.MediaLocation == MediaLocation.ServerLocal)
            {
                await desktopServerClient.ProcessDeletedGlobalFavouriteDefinitionAsync(definition.DefinitionId);
            }
        }

        /// <inheritdoc />
        public List<IFavouriteDefinition> GetFavouriteDefinitionAsync()
        {
            // ToList builds a new list from the repository's current definitions, so callers can
            // add or remove entries without changing the repository; despite the name, this runs
            // synchronously.
            return favouriteDefinitionRepository.FavouriteDefinitions.ToList();
        }

        private void ThrowExceptionIfFavouriteIsDuplicate(IFavouriteDefinition definition)
        {
            // Matching is by Name alone across every stored definition, whatever its wall or media
            // location.
            if (favouriteDefinitionRepository.FavouriteDefinitions.Any(x => x.Name == definition.Name))
            {
                throw new FavouritesException("100062");
            }
        }
    }
}

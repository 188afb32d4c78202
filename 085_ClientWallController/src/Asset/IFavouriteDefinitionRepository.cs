/*
 * Declares the contract for a store of favourite definitions, exposed as a read-only observable
 * collection, with lookup by Guid, single or bulk add, and removal by Guid.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Client.Domain.Asset;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.WallController.Asset
{
    public interface IFavouriteDefinitionRepository
    {
        ReadOnlyObservableCollection<IFavouriteDefinition> FavouriteDefinitions { get; }
        IFavouriteDefinition GetDefinitionById(Guid definitionId);
        void Add(IFavouriteDefinition favouriteDefinition);
        void AddRange(List<IFavouriteDefinition> favouriteDefinition);
        void Remove(Guid definitionId);
    }
}

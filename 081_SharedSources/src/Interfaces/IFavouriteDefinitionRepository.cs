using Server.Domain.Models.Asset;
using Server.Domain.Models.Sources.Definitions;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Shared.Sources.Interfaces
{
    /// <summary>
    /// Provides a read only interface to retrieve user defined favourites from persistent storage.
    /// </summary>
    public interface IFavouriteDefinitionRepository
    {
        /// <summary>
        /// Readonly collection of all <see cref="IFavouriteDefinition" /> instances that are currently
        /// held in memory.
        /// </summary>
        ReadOnlyObservableCollection<IFavouriteDefinition> FavouriteDefinitions { get; }

        /// <summary>
        /// Load all persisted <see cref="IFavouriteDefinition" /> instances into
        /// the <see cref="FavouriteDefinitions" /> collection.
        /// </summary>
        Task InitialiseAsync();

        /// <summary>
        /// Adds the specified <see cref="IFavouriteDefinition" /> instances to persistent storage and 
        /// to the <see cref="FavouriteDefinitions" /> collection.
        /// </summary>
        /// <param name="favouriteDefinition">Favourite Definiton to be added.</param>
        Task AddFavouriteDefinitionAsync(IFavouriteDefinition favouriteDefinition);

        /// <summary>
        /// Retrieves any <see cref="IFavouriteDefinition" /> with a matching Id.  
        /// </summary>
        /// <param name="definitionId">
        /// <see cref="Guid"/> representing the Id to match to in the Favourite Definitions collection.
        /// </param>
        /// <returns>
        /// The source definition with the matching Id if one exists, null otherwise.
        /// </returns>
        IFavouriteDefinition GetFavouriteDefinition(Guid definitionId);

        /// <summary>
        /// Delete the specified <see cref="IFavouriteDefinition" /> instances from persistent storage and 
        /// from the <see cref="FavouriteDefinitions" /> collection.
        /// </summary>
        /// <param name="definitionId">Favourite definition to remove.</param>
        Task DeleteFavouriteDefinitionAsync(Guid definitionId);
    }
}

using Server.Domain.Models.Asset;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Shared.Sources.Interfaces
{
    /// <summary>
    /// Provides a read only interface to retrieve user defined banners from persistent storage.
    /// </summary>
    public interface IBannerDefinitionRepository
    {
        /// <summary>
        /// Readonly collection of all <see cref="IBannerDefinition" /> instances that are currently
        /// held in memory.
        /// </summary>
        ReadOnlyObservableCollection<IBannerDefinition> BannerDefinitions { get; }

        /// <summary>
        /// Load all persisted <see cref="IBannerDefinition" /> instances into
        /// the <see cref="BannerDefinitions" /> collection.
        /// </summary>
        Task InitialiseAsync();

        /// <summary>
        /// Adds the specified <see cref="IBannerDefinition" /> instances to persistent storage and 
        /// to the <see cref="BannerDefinitions" /> collection.
        /// </summary>
        /// <param name="bannerDefinition">Banner Definiton to add.</param>
        Task AddBannerDefinitionAsync(IBannerDefinition bannerDefinition);

        /// <summary>
        /// Persist changes made to the specified <see cref="IBannerDefinition" /> to persistent storage 
        /// </summary>
        /// <param name="definition">
        /// Banner definition that has been updated.
        /// </param>
        Task UpdateBannerDefinitionAsync(IBannerDefinition definition);

        /// <summary>
        /// Retrieves any <see cref="IBannerDefinition" /> with a matching Id.  
        /// </summary>
        /// <param name="definitionId">
        /// <see cref="Guid"/> representing the Id to match to in the Banner Definitions collection.
        /// </param>
        /// <returns>
        /// The source definition with the matching Id if one exists, null otherwise.
        /// </returns>
        IBannerDefinition GetBannerDefinition(Guid definitionId);

        /// <summary>
        /// Delete the specified <see cref="IBannerDefinition" /> instances from persistent storage and 
        /// from the <see cref="BannerDefinitions" /> collection.
        /// </summary>
        /// <param name="definitionId">Banner definition Id to remove.</param>
        Task DeleteBannerDefinitionAsync(Guid definitionId);
    }
}

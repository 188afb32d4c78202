using Server.Domain.Models.Asset;
using Server.Domain.Models.Sources.Definitions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Shared.Sources.Interfaces
{
    /// <summary>
    /// Provides a read only interface to retrieve user defined sources / source definitions.
    /// </summary>
    public interface ISourceDefinitionRepository
    {
        /// <summary>
        /// Readonly collection of all <see cref="ISourceDefinition" /> instances that are currently
        /// held in memory.
        /// </summary>
        ReadOnlyObservableCollection<ISourceDefinition> SourceDefinitions { get; }

        /// <summary>
        /// Load all persisted <see cref="ISourceDefinition" /> instances into
        /// the <see cref="SourceDefinitions" /> collection.
        /// </summary>
        Task InitialiseAsync();

        /// <summary>
        /// Adds the specified <see cref="ISourceDefinition" /> instances to persistent storage and 
        /// to the <see cref="SourceDefinitions" /> collection.
        /// </summary>
        /// <param name="sourceDefinition">
        /// Source Definition defining the source to add.
        /// </param>
        /// <param name="excludeCurrentWallFromCallbacks">
        /// If True, any clients running on the current wall will not be notified of this add.
        /// </param>
        Task AddSourceDefinitionAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWallFromCallbacks = false);

        /// <summary>
        /// Delete the specified <see cref="ISourceDefinition" /> instances from persistent storage and 
        /// from the <see cref="SourceDefinitions" /> collection.
        /// </summary>
        /// <param name="sourceDefinition">Source definition to remove.</param>
        /// <param name="excludeCurrentWallFromCallbacks">
        /// If True, any clients running on the current wall will not be notified of this delete.
        /// </param>
        Task DeleteSourceDefinitionAsync(ISourceDefinition sourceDefinition, bool excludeCurrentWallFromCallbacks = false);

        /// <summary>
        /// Persist changes made to the specified <see cref="ISourceDefinition" /> to persistent storage 
        /// and update the <see cref="SourceDefinitions" /> collection.
        /// </summary>
        /// <param name="sourceDefinition">
        /// Source definition that has been updated.
        /// </param>
        /// <param name="excludeCurrentClientFromCallbacks">
        /// If True, the calling instance of the application 
        /// will not be notified of this add / update.
        /// </param>
        Task UpdateSourceDefinitionAsync(ISourceDefinition sourceDefinition, bool excludeCurrentClientFromCallbacks = false);

        /// <summary>
        /// Retrieves any <see cref="ISourceDefinition" /> that is loaded from
        /// the provided local filepath.  If no source is currently found,
        /// this method returns null.
        /// </summary>
        IFileBasedSourceDefinition GetSourceDefinitionByFilepath(string filepath);

        /// <summary>
        /// Retrieves any <see cref="ISourceDefinition" /> that has matching identity to
        /// the provided identity (Sub Type String) and Provider Name arguments.
        /// </summary>
        ISourceDefinition GetSourceDefinitionByIdentity(string identityPattern, string providerName);

        /// <summary>
        /// Retrieves any <see cref="ISourceDefinition"/> with a matching Id.  
        /// </summary>
        /// <param name="sourceDefinitionId">
        /// <see cref="Guid"/> representing the Id to match to in the Source Definitions collection.
        /// </param>
        /// <returns>
        /// The source definition with the matching Id if one exists, null otherwise.
        /// </returns>
        ISourceDefinition GetSourceDefinitionById(Guid sourceDefinitionId);

        /// <summary>
        /// Retrieves all of the <see cref="IChildSourceDefinition"/> instances of the provided <see cref="ISourceDefinition"/>.
        /// </summary>
        /// <param name="parentSourceDefinition">
        /// The definition of the parent whos child sources are to be retrieved.
        /// </param>
        /// <returns>
        /// <see cref="List{T}"/> of <see cref="IChildSourceDefinition"/> if the provided <paramref name="parentSourceDefinition"/>
        /// has child sources.  Otherwise returns an empty collection.
        /// </returns>
        List<ISourceDefinition> GetChildSourcesForSourceDefinition(ISourceDefinition parentSourceDefinition);

        /// <summary>
        /// Performs a check on all of the currently defined sources in the <see cref="SourceDefinitions"/>
        /// collection and returns an existing instance with the same UI Text as the one provided.
        /// </summary>
        /// <param name="sourceDefinition">New Source to check for duplication</param>
        /// <returns>
        /// Duplicate source if one exists with a matching UI text, otherwise null.
        /// </returns>
        ISourceDefinition GetDuplicateSourceDefinition(ISourceDefinition sourceDefinition);
    }
}

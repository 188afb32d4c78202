using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;

namespace Server.Core.Interface.Repositories
{
    /// <summary>
    /// The interface for a source definition repository
    /// </summary>
    public interface ISourceInstanceRepository
    {
        /// <summary>
        /// A list of all known sources
        /// </summary>
        ReadOnlyObservableCollection<ISourceInstance> SourceInstances { get; }

        /// <summary>
        /// Add a source instance
        /// </summary>
        /// <param name="sourceInstance">A <see cref="ISourceInstance"/></param>
        void AddSourceInstance(ISourceInstance sourceInstance);

        /// <summary>
        /// Remove a source instance
        /// </summary>
        /// <param name="sourceInstance">A <see cref="ISourceInstance"/></param>
        /// <returns>true if removed; otherwise false</returns>
        bool RemoveSourceInstance(ISourceInstance sourceInstance);

        /// <summary>
        /// Get an instance of a source by its source instance id
        /// </summary>
        /// <param name="sourceInstanceId">The id of the instance being requested</param>
        /// <typeparam name="TSourceInstance">The type being requested</typeparam>
        /// <returns>A <see cref="ISourceInstance"/>, or null if the instance was not found</returns>
        TSourceInstance GetSourceInstanceById<TSourceInstance>(Guid sourceInstanceId) where TSourceInstance : class, ISourceInstance;

        /// <summary>
        /// Get an instance of a source by its source instance id
        /// </summary>
        /// <param name="sourceInstanceId">The id of the instance being requested</param>
        /// <returns>A <see cref="ISourceInstance"/>, or null if the instance was not found</returns>
        ISourceInstance GetSourceInstanceById(Guid sourceInstanceId);

        /// <summary>
        /// Gets the buffered sources for a display region
        /// </summary>
        /// <param name="displayRegion">The display region</param>
        /// <typeparam name="TSourceInstance">The type of source instances to retrieve</typeparam>
        /// <returns>A list of a specific type of source instances</returns>
        List<TSourceInstance> GetBufferedSourcesForDisplayRegion<TSourceInstance>(IDisplayRegion displayRegion) where TSourceInstance : ISourceInstance;

        /// <summary>
        /// Gets the <see cref="ISourceInstance"/> for their matching <see cref="ISourceDefinition"/>
        /// </summary>
        /// <param name="sourceDefinitionId">The <see cref="ISourceDefinition"/> id to find</param>
        /// <returns>The list of <see cref="ISourceInstance"/>s that are the same</returns>
        List<ISourceInstance> GetSourceInstancesForSourceDefinitionId(Guid sourceDefinitionId);
    }
}

/*
 * Declares storage for source definitions that are looked up and removed by Guid, added singly or
 * in bulk, and exposed read-only as an observable collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Client.Domain.Sources.Interfaces;

namespace Client.Core.Repositories
{
    public interface ISourceDefinitionRepository
    {
        ReadOnlyObservableCollection<ISourceDefinition> SourceDefinitions { get; }

        ISourceDefinition GetSourceDefinitionById(Guid sourceDefinitionId);

        void Add(ISourceDefinition sourceDefinition);

        void AddRange(List<ISourceDefinition> sourceDefinitions);

        void Clear();

        void Remove(Guid sourceDefinitionId);
    }
}

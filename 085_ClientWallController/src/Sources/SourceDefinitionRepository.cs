/*
 * Holds the client's source definitions in one ObservableCollection that is exposed only as a
 * read-only view, with a single lock around each lookup and change. Callers change it only through
 * these methods, and observers see each change through the view's collection-changed
 * notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Client.Core.Repositories;
using Client.Domain.Sources.Interfaces;

namespace Client.WallController.Sources
{
    public class SourceDefinitionRepository : ISourceDefinitionRepository
    {
        private readonly ObservableCollection<ISourceDefinition> sourceDefinitions = new ObservableCollection<ISourceDefinition>();

        private readonly object lockObj = new object();

        public SourceDefinitionRepository()
        {
            // The wrapper is a live view over the same collection, so later additions and removals
            // show through it.
            SourceDefinitions = new ReadOnlyObservableCollection<ISourceDefinition>(this.sourceDefinitions);
        }
        

        public ReadOnlyObservableCollection<ISourceDefinition> SourceDefinitions { get; }

        public ISourceDefinition GetSourceDefinitionById(Guid sourceDefinitionId)
        {
            lock (lockObj)
            {
                // Duplicate ids are allowed; the first match wins, and null is returned when there
                // is none.
                return SourceDefinitions.FirstOrDefault(x => x.SourceDefinitionId == sourceDefinitionId);
            }
        }

        public void Add(ISourceDefinition sourceDefinition)
        {
            lock (lockObj)
            {
                sourceDefinitions.Add(sourceDefinition);
            }
        }

        public void AddRange(List<ISourceDefinition> sourceDefinitions)
        {
            lock (lockObj)
            {
                // Items are added one at a time, so each raises its own collection-changed
                // notification.
                foreach (var sourceDefinition in sourceDefinitions)
                {
                    this.sourceDefinitions.Add(sourceDefinition);
                }
            }
        }

        public void Clear()
        {
            lock (lockObj)
            {
                sourceDefinitions.Clear();
            }
        }

        public void Remove(Guid sourceDefinitionId)
        {
            lock (lockObj)
            {
                // Re-enters lockObj on the same thread, which Monitor permits; an unknown id
                // yields null, so nothing is removed unless a null entry was added.
                var sourceDefinitionToRemove = GetSourceDefinitionById(sourceDefinitionId);
                sourceDefinitions.Remove(sourceDefinitionToRemove);
            }
        }
    }
}

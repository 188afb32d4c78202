using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Utility;
using Server.Core.Interface.Repositories;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Windows;

namespace Server.Core.Repositories
{
    /// <summary>
    /// Holds the source instances that the providers open on the wall.
    /// </summary>
    public class SourceInstanceRepository : ISourceInstanceRepository
    {
        private readonly ObservableCollection<ISourceInstance> sourceInstances = new ObservableCollection<ISourceInstance>();
        private readonly object synchronisationObject = new object();

        public SourceInstanceRepository()
        {
            SourceInstances = new ReadOnlyObservableCollection<ISourceInstance>(sourceInstances);
        }

        #region ISourceInstanceRepository implementation

        public ReadOnlyObservableCollection<ISourceInstance> SourceInstances { get; }

        public void AddSourceInstance(ISourceInstance sourceInstance)
        {
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));

            lock (synchronisationObject)
            {
                sourceInstances.Add(sourceInstance);
            }
        }

        public bool RemoveSourceInstance(ISourceInstance sourceInstance)
        {
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));

            lock (synchronisationObject)
            {
                return sourceInstances.Remove(sourceInstance);
            }
        }

        public TSourceInstance GetSourceInstanceById<TSourceInstance>(Guid sourceInstanceId) where TSourceInstance : class, ISourceInstance
        {
            return GetSourceInstanceById(sourceInstanceId) as TSourceInstance;
        }

        public ISourceInstance GetSourceInstanceById(Guid sourceInstanceId)
        {
            lock (synchronisationObject)
            {
                return sourceInstances.FirstOrDefault(s => s.SourceInstanceId == sourceInstanceId);
            }
        }

        public List<TSourceInstance> GetBufferedSourcesForDisplayRegion<TSourceInstance>(IDisplayRegion displayRegion) where TSourceInstance : ISourceInstance
        {
            lock (synchronisationObject)
            {
                return sourceInstances.OfType<TSourceInstance>()
                                      .Where(s => s.IsBuffer && s.DisplayRegion == displayRegion)
                                      .ToList();
            }
        }

        public List<ISourceInstance> GetSourceInstancesForSourceDefinitionId(Guid sourceDefinitionId)
        {
            lock (synchronisationObject)
            {
                return sourceInstances.Where(s => s.SourceDefinition?.SourceDefinitionId == sourceDefinitionId).ToList();
            }
        }

        #endregion
    }
}

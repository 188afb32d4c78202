/*
 * Closes the windows that show a source definition once it is removed from the repository. The
 * constructor subscribes to the repository collection's change events, so that collection must
 * implement INotifyCollectionChanged or the cast throws. Only Remove events act, and
 * QuantSourceDefinition items are skipped.
 */
using Server.Core.Interface.Services;
using Server.Domain.Models.Sources.Definitions;
using Server.Service.WallController.Operations.Windows.Interfaces;
using Shared.Sources.Interfaces;
using System.Collections.Specialized;
using System.Collections;
using System.Threading.Tasks;
using Core.Utility;
using Diagnostics.Logging;

namespace Server.Core.Services
{
    public class SourceInstanceClosureService : ISourceInstanceClosureService
    {
        private readonly ICloseWindowOperation closeWindowOperation;

        /// <summary>
        /// The repository is not stored; the event subscription alone keeps this service reachable
        /// from the collection.
        /// </summary>
        public SourceInstanceClosureService(ICloseWindowOperation closeWindowOperation, ISourceDefinitionRepository sourceDefinitionRepository)
        {
            this.closeWindowOperation = closeWindowOperation;

            ((INotifyCollectionChanged)sourceDefinitionRepository.SourceDefinitions).CollectionChanged += this.SourceDefinitionRepositorySourcesOnCollectionChanged;
        }

        /// <summary>
        /// Add, Replace, Move and Reset are ignored, so a Reset that empties the collection closes
        /// no windows.
        /// </summary>
        private void SourceDefinitionRepositorySourcesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // Only removed source definitions need their instances closed
            if (notifyCollectionChangedEventArgs.Action != NotifyCollectionChangedAction.Remove)
            {
                return;
            }

            IList removeItems = notifyCollectionChangedEventArgs.OldItems;

            if (removeItems == null || removeItems.Count == 0)
            {
                return;
            }

            foreach (object oldItem in removeItems)
            {
                // Ignore quant sources from closing as they're dummy settings
                if (oldItem is QuantSourceDefinition)
                {
                    continue;
                }

                // An item that is not an ISourceDefinition becomes null here and goes to the null
                // guard.
                this.CloseInstancesForSourceDefinition(oldItem as ISourceDefinition);
            }
        }

        private void CloseInstancesForSourceDefinition(ISourceDefinition sourceDefinition)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));
            
            // The close is not awaited, so the handler returns before windows close; the
            // continuation runs only on a fault and logs its AggregateException.
            this.closeWindowOperation.CloseAllWindowsContainingSourceDefinitionAsync(sourceDefinition).ContinueWith(
                task => NativeDiagnostics.Exception(task.Exception, nameof(this.CloseInstancesForSourceDefinition)),
                TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}

/*
 * Builds the tabs that show one source's properties for one wall. Each property group from the
 * server becomes a group view model tab, and the tags view model is always added as the last tab.
 * Initialise must run first: it stores the wall's service proxy and subscribes to wall closing,
 * source removal and two messenger messages scoped to that wall. Both load methods fill
 * pendingTabs across their awaits, then ApplyPendingTabs swaps them into Tabs in one UI-thread
 * reset. A one-slot semaphore taken with a zero timeout makes overlapping loads, and clears caused
 * by source removal, return at once instead of waiting.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Client.Domain.Sources.Interfaces;
using Client.Mvvm;
using Client.ServiceReference;
using Client.WallController;
using Client.WallController.Messages;
using Core.Infrastructure.Internals;
using Core.Utility;
using GalaSoft.MvvmLight.Messaging;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    /// <summary>
    /// Source Properties container.
    /// Contains a collection of source property tabs with each tab containing groups of source properties.
    /// </summary>
    public class SourcePropertiesViewModel : ViewModelBase, ISourcePropertiesViewModel
    {
        /// <summary>
        /// Called once per server group in AddGroupsFromSourcePropertyModel, so every group tab
        /// gets its own instance, set up with the wall, the group data and the current definition.
        /// </summary>
        private readonly Func<ISourcePropertyGroupViewModel> sourcePropertyGroupViewModelFunc;
        private readonly ISourceTagsViewModel sourceTagsViewModel;
        /// <summary>
        /// Count of 1 with Wait(0): a caller that finds the slot taken skips its work entirely
        /// rather than queueing behind the running load.
        /// </summary>
        private readonly SemaphoreSlim tabsSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Staging list that is filled while the service calls are awaited, so the bound Tabs
        /// collection changes only once per load. It is cleared at the start of each load, after
        /// each apply and by Clear.
        /// </summary>
        private readonly System.Collections.Generic.List<ISourcePropertyTabContent> pendingTabs;
        private readonly IWpfUiThreadService wpfUiThreadService;

        /// <summary>
        /// Both stay null until Initialise runs, and the load methods depend on serviceProxy.
        /// </summary>
        private IWall wall;
        private IServiceProxy serviceProxy;
        /// <summary>
        /// The source whose tabs are shown. Removal events match against its id, each new group
        /// receives it, and Clear sets it back to null.
        /// </summary>
        private ISourceDefinition currentSourceDefinition;
        private ISourcePropertyTabContent selectedTab;

        public SourcePropertiesViewModel(
            Func<ISourcePropertyGroupViewModel> sourcePropertyGroupViewModelFunc,
            ISourceTagsViewModel sourceTagsViewModel,
            IWpfUiThreadService wpfUiThreadService)
        {
            this.sourcePropertyGroupViewModelFunc = sourcePropertyGroupViewModelFunc;
            this.sourceTagsViewModel = sourceTagsViewModel;
            this.wpfUiThreadService = wpfUiThreadService;

            pendingTabs = new System.Collections.Generic.List<ISourcePropertyTabContent>();
            // Tabs is created once and never replaced; Reset and Clear change only its contents,
            // so bindings keep the same instance.
            Tabs = new SmartCollection<ISourcePropertyTabContent>();
        }

        /// <summary>
        /// Gets the collection of source property tabs.
        /// </summary>
        public SmartCollection<ISourcePropertyTabContent> Tabs { get; }

        public ISourcePropertyTabContent SelectedTab
        {
            get => selectedTab;
            set
            {
                // Re-selecting the same tab returns early, which skips the error reset below.
                if (selectedTab == value)
                {
                    return;
                }

                selectedTab = value;
                // Any other tab change reverts rejected edits on every group tab, not only the tab
                // being left.
                ResetErrorsOnTabChange();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Initialises the source properties view models.
        /// </summary>
        /// <param name="wall">The wall to associate this particular instance of source properties with.</param>
        public void Initialise(IWall wall)
        {
            this.wall = wall;
            // The proxy reference is read once here and reused for every later load.
            serviceProxy = wall.Connection.ServiceInstance;
            wall.WallClosing += WallOnWallClosing;
            sourceTagsViewModel.Initialise(wall);
            ((INotifyCollectionChanged)wall.Sources).CollectionChanged += OnSourcesCollectionChanged;

            // Using the wall as the token means only messages sent with this wall's token reach
            // this instance.
            Messenger.Default.Register<ClearSourcePropertiesMessage>(this, wall, (a) =>
            {
                Clear();
            });

            Messenger.Default.Register<ShowSourceInstancePropertiesMessage>(this, wall, async (a) =>
            {
                // If a load is already running, the semaphore makes this request return without
                // showing the new instance.
                await SetSourceInstanceAsync(a.DisplayRegionId, a.SourceDefinition);
            });
        }

        private void OnSourcesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only removals matter; Add, Replace, Move and Reset actions leave the tabs unchanged.
            if (e.Action != NotifyCollectionChangedAction.Remove)
            {
                return;
            }

            var sources = e.OldItems.Cast<ISourceDefinition>();
            // Sources are matched by SourceDefinitionId rather than by reference, so a removed
            // copy of the shown source still clears the tabs.
            if (sources.Any(s => s.SourceDefinitionId == currentSourceDefinition?.SourceDefinitionId))
            {
                ClearCurrentSourceDefinition();
            }
        }

        private void ClearCurrentSourceDefinition()
        {
            // While a load holds the semaphore the clear is skipped, not deferred.
            if (!tabsSemaphore.Wait(0))
            {
                return;
            }

            try
            {
                Clear();
            }
            finally
            {
                tabsSemaphore.Release();
            }
        }

        private void WallOnWallClosing(object sender, EventArgs e)
        {
            // Drops every messenger registration made in Initialise, so clear and show messages
            // stop reaching this instance.
            Messenger.Default.Unregister(this);
        }

        public async Task SetSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            if (!tabsSemaphore.Wait(0))
            {
                return;
            }

            try
            {
                // Discards anything left over before groups for the new definition are added.
                pendingTabs.Clear();
                // This helper also sets currentSourceDefinition before it builds the groups.
                await GetSourceDefinitionPropertiesAsync(sourceDefinition);
                await sourceTagsViewModel.SetSourceDefinitionAsync(sourceDefinition);

                // The tags tab goes after the server groups. When the server returns no groups, it
                // is the only tab and becomes the selected one.
                pendingTabs.Add(sourceTagsViewModel);

                ApplyPendingTabs();
            }
            finally
            {
                tabsSemaphore.Release();
            }
        }

        public async Task SetSourceInstanceAsync(Guid displayRegionId, ISourceDefinition sourceDefinition)
        {
            if (!tabsSemaphore.Wait(0))
            {
                return;
            }

            try
            {
                pendingTabs.Clear();
                // This must be set before the groups are loaded, because
                // AddGroupsFromSourcePropertyModel hands it to every group.
                currentSourceDefinition = sourceDefinition;
                await GetSourceInstancePropertiesAsync(displayRegionId);
                await sourceTagsViewModel.SetSourceDefinitionAsync(sourceDefinition);

                pendingTabs.Add(sourceTagsViewModel);

                ApplyPendingTabs();
            }
            finally
            {
                tabsSemaphore.Release();
            }
        }

        /// <summary>
        /// This method is here as an 'optimisation'. Currently the UI only really takes around 300-400 milliseconds to update,
        /// but up to 6 seconds if windows gets (a_lot_of_) events to process. This should mean we wont add tabs until all tabs are complete,
        /// and we will only do it on the UI thread and wait for it to have been done. We will only do this when we really need to.
        /// </summary>
        private void ApplyPendingTabs()
        {
            // The blocking variant makes the load wait until the UI thread has reset Tabs, so the
            // Clear below runs only after the reset has used the list.
            wpfUiThreadService.RunOnUiThreadBlockingClient(() =>
            {
                Tabs.Reset(pendingTabs);
                // Selecting the first tab goes through the SelectedTab setter, so error reset runs
                // on the freshly loaded tabs.
                SelectedTab = Tabs.FirstOrDefault();
            });

            pendingTabs.Clear();
        }

        private async Task GetSourceDefinitionPropertiesAsync(ISourceDefinition sourceDefinition)
        {
            currentSourceDefinition = sourceDefinition;

            var result = await serviceProxy.GetSourceDefinitionPropertiesAsync(sourceDefinition.SourceDefinitionId);
            // A null result adds no groups, so only the tags tab will be shown.
            if (result != null)
            {
                AddGroupsFromSourcePropertyModel(result);
            }
        }

        private async Task GetSourceInstancePropertiesAsync(Guid displayRegionId)
        {
            var result = await serviceProxy.GetSourceInstancePropertiesAsync(displayRegionId);
            if (result != null)
            {
                AddGroupsFromSourcePropertyModel(result);
            }
        }

        private void AddGroupsFromSourcePropertyModel(SourcePropertyModel sourcePropertyModel)
        {
            // Tabs are added in the order the server lists the groups.
            foreach (var groupInfo in sourcePropertyModel.Groups)
            {
                var group = sourcePropertyGroupViewModelFunc();
                group.Initialise(wall, groupInfo, currentSourceDefinition);

                pendingTabs.Add(group);
            }
        }

        private void Clear()
        {
            // This uses RunOnUiThread rather than the blocking variant used by ApplyPendingTabs.
            wpfUiThreadService.RunOnUiThread(() =>
            {
                Tabs.Clear();
            });

            pendingTabs.Clear();

            currentSourceDefinition = null;
        }

        /// <summary>
        /// Resets error messages on a tab change.
        /// </summary>
        private void ResetErrorsOnTabChange()
        {
            // OfType leaves out the tags tab; only property group tabs expose SourceProperties.
            var propertyInfoViewModels = Tabs.OfType<ISourcePropertyGroupViewModel>()
                .SelectMany((s) => s.SourceProperties);

            foreach (var propertyInfoViewModel in propertyInfoViewModels)
            {
                // The base implementation does nothing, so only view models that override it, such
                // as the string property, revert anything.
                propertyInfoViewModel.ResetErrors();
            }
        }
    }
}

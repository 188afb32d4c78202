/*
 * Drives the source tree panel of one wall. Commands bound from the view do one of three things:
 * walk the tree model's SearchResults nodes to change their selection, check or expand state; edit
 * the model's user search chips; or pass work to the wall's service instance, the messenger or
 * helper services. Initialise must run before most commands and tree walks, because it supplies
 * the tree model, the properties view model and the wall they rely on. Until then, the collection
 * properties return null. Initialise subscribes to the model's PropertyChanged, to the wall's
 * WallClosing and UncheckSourceList events, and to a wall-scoped messenger message, and
 * WallOnWallClosing removes these again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using GalaSoft.MvvmLight.Threading;
using Client.Cropping.Interface;
using Client.Cropping.Interface.Enums;
using Client.Domain.Sources.Interfaces;
using Client.ServiceReference.WebAPI.WallServer;
using Client.Shell.Services;
using Client.Shell.SourceProperties.ViewModels;
using Client.Shell.ViewModels.RemoteConnection;
using Client.WallController;
using Client.WallController.Messages;
using Client.WallController.Models;
using Client.WallController.Sources.Interfaces;
using Client.WallController.Sources.Tags;
using Client.WallController.Sources.Tags.Interfaces;
using Core.Language.Interface.Language;

namespace Client.Shell.ViewModels
{
    public class SourceTreeViewModel : ISourceTreeViewModel, INotifyPropertyChanged
    {
        private readonly IDeleteSourceHelper deleteSourceHelper;
        private readonly IRemoteConnectionTabViewModelManager remoteConnectionTabViewModelManager;
        /// <summary>
        /// Set by Initialise; while it is null, the forwarding properties return null and
        /// IsTreeEnabled returns false.
        /// </summary>
        private ISourceTreeModel sourceTreeModel;
        private bool itemsExpanded;
        private ISourcePropertiesViewModel sourcePropertiesViewModel;
        /// <summary>
        /// The wall from the latest Initialise. It is also the messenger token, so messages sent
        /// here reach only recipients registered for this same wall.
        /// </summary>
        private IWall wall;

        public SourceTreeViewModel(
            IDeleteSourceHelper deleteSourceHelper,
            IRemoteConnectionTabViewModelManager remoteConnectionTabViewModelManager,
            ITranslate language)
        {
            this.deleteSourceHelper = deleteSourceHelper;
            this.remoteConnectionTabViewModelManager = remoteConnectionTabViewModelManager;
            FilterHintText = language.Element("SourceTabControls", "0002", "Filter by:");
            SearchHintText = language.Element("SourceTabControls", "0001", "Search...");
            CollapseAllCommand = new RelayCommand(OnCollapseAllCommand);
            ExpandAllCommand = new RelayCommand(OnExpandAllCommand);
            UncheckAllCommand = new RelayCommand(OnUncheckAllCommand);
            OpenCroppingCommand = new RelayCommand<ISourceDefinition>(OnOpenCroppingCommand);
            EditCropCommand = new RelayCommand<ISourceDefinition>(OnEditCropCommand);
            // RelayCommand takes an Action, so this async lambda runs as async void: Execute
            // returns at the first await and the command does not wait for the deletion to finish.
            DeleteCropCommand = new RelayCommand<ISourceDefinition>(async sourceDefinition =>
            {
                await OnDeleteCropCommand(sourceDefinition);
            });
            ImportTransientSourceCommand = new RelayCommand<ISourceDefinition>(async sourceDefinition =>
            {
                await OnImportTransientSourceCommand(sourceDefinition);
            });
            OpenRemoteConnectionCommand = new RelayCommand<ISourceDefinition>(OnRemoteConnection);
            UpdateStreamingStatusCommand = new RelayCommand<IRgbSourceDefinition>(OnUpdateStreamingStatusCommand);
            RemoveTagCommand = new RelayCommand<SearchTerm>(OnRemoveSearchTermCommand);
            // Also async void, so the properties update and the clear messages in
            // OnSelectedSourceChangedCommand finish after Execute has returned.
            SelectedSourceChangedCommand = new RelayCommand<TreeNode>(async treeNode => { await OnSelectedSourceChangedCommand(treeNode); });
            UserQueryCommand = new RelayCommand<SearchTerm>(OnUserQueryCommand);
            UserRemoveTempQueryCommand = new RelayCommand(OnUserRemoveTempQueryCommand);
        }
        public string SearchHintText { get; }
        public string FilterHintText { get; }
        public RelayCommand UncheckAllCommand { get; }
        public RelayCommand CollapseAllCommand { get; }
        public RelayCommand ExpandAllCommand { get; }
        public RelayCommand<ISourceDefinition> OpenCroppingCommand { get; }
        public RelayCommand<ISourceDefinition> EditCropCommand { get; }
        public RelayCommand<ISourceDefinition> DeleteCropCommand { get; }
        public RelayCommand<ISourceDefinition> ImportTransientSourceCommand { get; }
        public RelayCommand<ISourceDefinition> OpenRemoteConnectionCommand { get; }
        public RelayCommand<IRgbSourceDefinition> UpdateStreamingStatusCommand { get; }
        public RelayCommand<SearchTerm> RemoveTagCommand { get; }
        public RelayCommand<TreeNode> SelectedSourceChangedCommand { get; }
        public RelayCommand<SearchTerm> UserQueryCommand { get; }
        public RelayCommand UserRemoveTempQueryCommand { get; }

        /// <summary>
        /// Gets the search tags the user has supplied.
        /// </summary>
        public ObservableCollection<SearchTerm> UserSuppliedSearchChips => sourceTreeModel?.UserSuppliedSearchChips;

        /// <summary>
        /// Gets the user filters to apply to the search results.
        /// </summary>
        public ObservableCollection<ISourceFilterAction> SearchFilters => sourceTreeModel?.SearchFilters;

        /// <summary>
        /// Gets the source search results.
        /// </summary>
        public ObservableCollection<ITreeNode> SearchResults => sourceTreeModel?.SearchResults;

        /// <summary>
        /// Gets or sets the user's selected search filter
        /// </summary>
        public ISourceFilterAction SelectedSearchFilter
        {
            // Returns null until Initialise has supplied a model.
            get => sourceTreeModel?.SelectedSearchFilter;
            set
            {
                // A value set before Initialise is dropped and no change notification is raised.
                if (sourceTreeModel is null)
                {
                    return;
                }

                sourceTreeModel.SelectedSearchFilter = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets a value indicating whether the triggering of tree expand/contract all nodes
        /// </summary>
        public bool ItemsExpanded
        {
            get => itemsExpanded;
            set
            {
                // Notifies on every set, even when the value is unchanged, so setting false again
                // in Initialise still reaches the binding.
                itemsExpanded = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets if the tree controls node dragger is enabled
        /// </summary>
        public bool IsTreeEnabled => sourceTreeModel?.IsTreeEnabled ?? false;

        /// <inheritdoc />
        public void Initialise(ISourceTreeModel model, ISourcePropertiesViewModel sourcePropertiesViewModel, IWall wall)
        {
            sourceTreeModel = model;
            // Only IsTreeEnabled changes are relayed from the model; the collection properties are
            // re-announced below instead.
            sourceTreeModel.PropertyChanged += SourceTreeModelOnPropertyChanged;

            this.sourcePropertiesViewModel = sourcePropertiesViewModel;
            // Removes the handlers from the previously held wall before switching, so a second
            // Initialise does not leave this instance handling the old wall's events.
            UnsubscribeFromWall();
            this.wall = wall;
            wall.WallClosing += WallOnWallClosing;

            ItemsExpanded = false;
            // The forwarding getters only read sourceTreeModel, so bindings see the new model's
            // collections only after these notifications.
            OnPropertyChanged(nameof(UserSuppliedSearchChips));
            OnPropertyChanged(nameof(SearchFilters));
            remoteConnectionTabViewModelManager.Initialise();
            OnPropertyChanged(nameof(SearchResults));
            OnPropertyChanged(nameof(SelectedSearchFilter));

            // Uses the wall as token, so only ClearSelectedSourceEventArgs sent with this same
            // wall clear the selection, and other walls' messages are ignored.
            Messenger.Default.Register<ClearSelectedSourceEventArgs>(
                this,
                wall,
                message => ClearSelectedSource());

            wall.UncheckSourceList += WallOnUncheckSourceList;
        }

        private void SourceTreeModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(IsTreeEnabled)))
            {
                OnPropertyChanged(nameof(IsTreeEnabled));
            }
        }
        private void WallOnWallClosing(object sender, EventArgs e)
        {
            // Unregister(this) drops every messenger registration this instance holds, for all
            // tokens, including the one made in Initialise.
            Messenger.Default.Unregister(this);
            UnsubscribeFromWall();
            if (sourceTreeModel != null)
            {
                sourceTreeModel.PropertyChanged -= SourceTreeModelOnPropertyChanged;
            }
        }

        /// <summary>
        /// Does nothing when no wall has been set yet; otherwise it removes both wall handlers that
        /// Initialise adds.
        /// </summary>
        private void UnsubscribeFromWall()
        {
            if (wall != null)
            {
                wall.WallClosing -= WallOnWallClosing;
                wall.UncheckSourceList -= WallOnUncheckSourceList;
            }
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Clears the selected <see cref="ISourceDefinition" /> from the sources tree.
        /// </summary>
        private void ClearSelectedSource()
        {
            // Only reached through the message registered in Initialise, so SearchResults is set
            // here. The result node's own IsSelected is left unchanged. For example, a result node
            // with selected child A and child B holding selected grandchild C ends with A and C
            // deselected.
            foreach (var resultNode in SearchResults)
            {
                var deselectedNodes = resultNode.ChildNodes.Where(n => n.IsSelected).ToList();

                var grandchildren = new List<ITreeNode>();
                foreach (var treeNode in resultNode.ChildNodes)
                {
                    if (treeNode.ChildNodes.Any())
                    {
                        // Matching nodes are copied into lists first, so the loops below set
                        // IsSelected on a fixed set of nodes rather than on a live Where query.
                        grandchildren.AddRange(treeNode?.ChildNodes.Where(n => n.IsSelected).ToList());
                    }
                }

                if (deselectedNodes.Any() || grandchildren.Any())
                {
                    foreach (var child in deselectedNodes)
                    {
                        child.IsSelected = false;
                    }

                    foreach (var child in grandchildren)
                    {
                        child.IsSelected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sends the new selected <see cref="ISourceDefinition" /> to the source properties model.
        /// </summary>
        /// <param name="treeNode">The selected tree node.</param>
        private async Task OnSelectedSourceChangedCommand(TreeNode treeNode)
        {
            // Only SourceTreeNode carries a source definition; any other TreeNode type is ignored.
            // The properties panel is updated first, then window and banner selection on the same
            // wall is cleared through wall-scoped messages.
            if (treeNode is SourceTreeNode selectedNode)
            {
                await sourcePropertiesViewModel.SetSourceDefinitionAsync(selectedNode.SourceDefinition);
                Messenger.Default.Send(new ClearSelectedWindowEventArgs(), wall);
                Messenger.Default.Send(new ClearSelectedBannerEventArgs(), wall);
            }
        }

        private void OnUncheckAllCommand()
        {
            // Only asks the wall to uncheck its sources; this view model's own tree is cleared in
            // WallOnUncheckSourceList when the wall raises UncheckSourceList.
            wall.UncheckSources();
        }

        private void WallOnUncheckSourceList(object sender, EventArgs e)
        {
            OnUncheckSources();
        }

        /// <summary>
        /// Recursively traverses the source tree, and unchecks all sources
        /// </summary>
        private void OnUncheckSources()
        {
            // Visits exactly three levels (result node, child, grandchild), each bottom up:
            // grandchildren are unchecked before their parent, and children before the result
            // node. Deeper nodes are not visited, and each result node is also deselected.
            foreach (var resultNode in SearchResults)
            {
                resultNode.IsSelected = false;
                foreach (var node in resultNode.ChildNodes)
                {
                    foreach (var child in node.ChildNodes.Where(x => x.IsChecked))
                    {
                        child.IsChecked = false;
                    }

                    if (node.IsChecked)
                    {
                        node.IsChecked = false;
                    }
                }

                if (resultNode.IsChecked)
                {
                    resultNode.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Removes the provided user query from the stored user queries.
        /// </summary>
        /// <param name="term">The search term to remove.</param>
        private void OnRemoveSearchTermCommand(SearchTerm term)
        {
            // A null term is ignored. A term that is not in the collection leaves it unchanged,
            // because ObservableCollection.Remove then returns false.
            if (term is null)
            {
                return;
            }

            UserSuppliedSearchChips.Remove(term);
        }

        private void OnUserQueryCommand(SearchTerm query)
        {
            // A null query clears every chip, temporary or not, and returns without unchecking
            // sources.
            if (query is null)
            {
                UserSuppliedSearchChips.Clear();
                return;
            }

            // Only the first temporary chip is replaced; any further temporary chips stay.
            var temp = UserSuppliedSearchChips.FirstOrDefault(x => x.TemporarySearch);
            bool reAddTemp = false;

            if (temp != null)
            {
                reAddTemp = temp.Term == query.Term;
                // The flag is raised only around the removal, so the model is told to ignore the
                // temporary chip leaving.
                sourceTreeModel.IgnoreCollectionUpdate = true;
                UserSuppliedSearchChips.Remove(temp);
                sourceTreeModel.IgnoreCollectionUpdate = false;
            }

            // For example, with a temporary chip "lobby" and a query of "lobby", both the removal
            // and this Add happen while the flag is true. With a query of "hall", this Add happens
            // with the flag false, so the model is not told to ignore it.
            sourceTreeModel.IgnoreCollectionUpdate = reAddTemp;
            UserSuppliedSearchChips.Add(query);
            sourceTreeModel.IgnoreCollectionUpdate = false;
            // Every non-null query ends by asking the wall to uncheck all sources.
            OnUncheckAllCommand();
        }

        private void OnUserRemoveTempQueryCommand()
        {
            // Unlike in OnUserQueryCommand, this removal is not wrapped in IgnoreCollectionUpdate,
            // so the model is not told to ignore it.
            var temp = UserSuppliedSearchChips.FirstOrDefault(x => x.TemporarySearch);

            if (temp != null)
            {
                UserSuppliedSearchChips.Remove(temp);
            }
        }

        /// <summary>
        /// Sets views the sources tree
        /// </summary>
        private void OnExpandAllCommand()
        {
            EditTreeViewState(true);
        }

        /// <summary>
        /// Hides views the sources tree
        /// </summary>
        private void OnCollapseAllCommand()
        {
            EditTreeViewState(false);
        }

        /// <summary>
        /// Updates the source tree to show or hide children
        /// </summary>
        /// <param name="isExpanding">State change, to expanded or contracted</param>
        private void EditTreeViewState(bool isExpanding)
        {
            // Result nodes are always set; a child is set only when it has children of its own,
            // and grandchildren are not touched. For example, result R with leaf A and parent B
            // gives R and B set, while A stays as it was.
            foreach (var node in SearchResults)
            {
                node.IsExpanded = isExpanding;

                foreach (var child in node.ChildNodes)
                {
                    if (child.ChildNodes.Any())
                    {
                        child.IsExpanded = isExpanding;
                    }
                }
            }
        }

        private void OnOpenCroppingCommand(ISourceDefinition source)
        {
            // Flyouts are closed before the cropping UI is requested; the cropping message goes
            // only to this wall's recipients.
            CloseFlyouts();
            Messenger.Default.Send(new OpenCroppingUiMessage(source, SourceEditingOperationType.AddRegion), wall);
        }

        private void OnEditCropCommand(ISourceDefinition source)
        {
            CloseFlyouts();
            Messenger.Default.Send(new OpenCroppingUiMessage(source, SourceEditingOperationType.EditRegion), wall);
        }

        private void CloseFlyouts()
        {
            // These close messages are sent without a token, unlike the wall-scoped messages
            // elsewhere here, so they are not limited to this wall.
            Messenger.Default.Send(new CloseOsdFlyoutMessage(true) { DisplayWarning = true });
            Messenger.Default.Send(new CloseCarouselFlyoutMessage(true) { DisplayWarning = true });
            Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(true) { DisplayWarning = true });
            Messenger.Default.Send(new CloseBannerFlyoutMessage { DisplayWarning = true });
        }

        private async Task OnDeleteCropCommand(ISourceDefinition source)
        {
            // The service is read from the wall's current connection on each call, not cached.
            var service = wall.Connection.ServiceInstance;

            await deleteSourceHelper.DeleteSource(service, source);
        }

        private void OnRemoteConnection(ISourceDefinition sourceDef)
        {
            // The wall is passed so the new remote connection tab is created for this wall.
            remoteConnectionTabViewModelManager.AddRemoteConnectionTab(sourceDef, wall);
        }

        private async Task OnImportTransientSourceCommand(ISourceDefinition sourceDefinition)
        {
            await wall.Connection.ServiceInstance.ImportTransientSourceAsync(sourceDefinition.SourceDefinitionId);
        }

        private void OnUpdateStreamingStatusCommand(IRgbSourceDefinition sourceDefinition)
        {
            wall.Connection.ServiceInstance.UpdateStreamingStatusAsync(sourceDefinition.SourceDefinitionId);
        }
    }
}

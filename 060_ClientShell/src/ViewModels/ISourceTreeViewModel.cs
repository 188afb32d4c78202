/*
 * Declares the contract for a source tree view model: parameterless commands to collapse or expand
 * the tree, commands that take a source definition, tree node or search term, observable
 * collections for search chips, filters and results, and a search filter selection that callers
 * can set. Initialise receives the tree model, the source properties view model and the wall
 * together.
 */
using GalaSoft.MvvmLight.CommandWpf;
using Client.Shell.SourceProperties.ViewModels;
using Client.WallController;
using Client.WallController.Models;
using Client.WallController.Sources.Tags;
using Client.WallController.Sources.Tags.Interfaces;
using System.Collections.ObjectModel;
using Client.Domain.Sources.Interfaces;

namespace Client.Shell.ViewModels
{
    public interface ISourceTreeViewModel
    {
        RelayCommand CollapseAllCommand { get; }
        RelayCommand ExpandAllCommand { get; }
        RelayCommand<ISourceDefinition> OpenCroppingCommand { get; }
        RelayCommand<ISourceDefinition> EditCropCommand { get; }
        RelayCommand<ISourceDefinition> DeleteCropCommand { get; }
        RelayCommand<ISourceDefinition> ImportTransientSourceCommand { get; }
        RelayCommand<ISourceDefinition> OpenRemoteConnectionCommand { get; }
        /// <summary>
        /// Unlike the other per-source commands, this one is typed to IRgbSourceDefinition, so a
        /// plain ISourceDefinition cannot be passed to it.
        /// </summary>
        RelayCommand<IRgbSourceDefinition> UpdateStreamingStatusCommand { get; }
        RelayCommand<TreeNode> SelectedSourceChangedCommand { get; }
        RelayCommand<SearchTerm> UserQueryCommand { get; }
        RelayCommand<SearchTerm> RemoveTagCommand { get; }
        string SearchHintText { get; }
        string FilterHintText { get; }
        ObservableCollection<SearchTerm> UserSuppliedSearchChips { get; }
        ObservableCollection<ISourceFilterAction> SearchFilters { get; }
        ObservableCollection<ITreeNode> SearchResults { get; }
        ISourceFilterAction SelectedSearchFilter { get; set; }
        bool IsTreeEnabled { get; }

        void Initialise(ISourceTreeModel model, ISourcePropertiesViewModel sourcePropertiesViewModel, IWall wall);
    }
}

/*
 * Declares the contract for the source tree model, which raises PropertyChanged through
 * INotifyPropertyChanged. It holds search chips, available filters with a selected one, search
 * results, tree-enabled and IgnoreCollectionUpdate flags, and an async Initialise for a wall.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using Client.WallController.Models;

namespace Client.WallController.Sources.Tags.Interfaces
{
    public interface ISourceTreeModel : INotifyPropertyChanged
    {
        ObservableCollection<SearchTerm> UserSuppliedSearchChips { get; set; }
        ObservableCollection<ISourceFilterAction> SearchFilters { get; set; }

        ObservableCollection<ITreeNode> SearchResults { get; set; }

        ISourceFilterAction SelectedSearchFilter { get; set; }
        bool IsTreeEnabled { get; set; }
        bool IgnoreCollectionUpdate { get; set; }
        Task InitialiseAsync(IWall wall);
    }
}

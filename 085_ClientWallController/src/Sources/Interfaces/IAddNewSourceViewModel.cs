/*
 * Declares the contract for the add-new-source popup view model. It offers provider types to
 * choose from and the initialiser view model for the selected type. It also has add and cancel
 * commands, popup open state, an add button tooltip and an async Initialise for a wall.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using GalaSoft.MvvmLight.CommandWpf;
using Client.WallController.ViewModels;

namespace Client.WallController.Sources.Interfaces
{
    public interface IAddNewSourceViewModel
    {
        ObservableCollection<NewSourceProviderType> SourceTypeCollection { get; }
        RelayCommand AddNewSourceCommand { get; }
        RelayCommand CancelCommand { get; }
        bool IsAddNewSourcePopupOpen { get; set; }
        NewSourceProviderType SelectedNewSourceProviderType { get; set; }
        ISourceInitialiserViewModel SelectedSourceInitialiserViewModel { get; }
        string AddButtonTooltip { get; set; }
        Task InitialiseAsync(IWall wall);
    }
}

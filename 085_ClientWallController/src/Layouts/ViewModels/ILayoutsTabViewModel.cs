/*
 * Declares the contract for the layouts tab view model. It exposes a collection view of layouts
 * and a list of layout type filters with a selected one. Commands open a layout or a local file,
 * delete a layout and save the current one. It also holds the save button's enabled, visible and
 * tooltip state and a nested ISaveLayoutViewModel. InitialiseAsync takes the wall.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using Client.WallController.Layouts.Models;
using Client.Mvvm.Commands;
using Client.Domain.Models;

namespace Client.WallController.Layouts.ViewModels
{
    public interface ILayoutsTabViewModel
    {
        ISaveLayoutViewModel SaveLayoutViewModel { get; }
        ICollectionView LayoutsCollectionView { get; }
        bool SaveButtonEnabled { get; set; }
        bool SaveButtonVisible { get; set; }

        string SaveButtonToolTip
        {
            get; set;
        }
        RelayCommand OpenLocalLayoutFromFileCommand { get; }
        RelayCommand<ILayout> OpenLayoutCommand { get; }
        RelayCommand<ILayout> DeleteLayoutCommand { get; }
        RelayCommand SaveCurrentLayoutCommand { get; }
        List<ILayoutTypeFilterAction> LayoutTypeFilters { get; }

        ILayoutTypeFilterAction SelectedLayoutType
        {
            get; set;
        }
        Task InitialiseAsync(IWall wall);

    }
}

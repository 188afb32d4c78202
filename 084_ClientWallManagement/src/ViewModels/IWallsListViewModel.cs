/*
 * Lists wall cards through an ICollectionView, which a view can sort, filter or group. It adds
 * add-wall and auto-create-from-display-groups commands and the selected card.
 */
using System.ComponentModel;

using Client.Domain.Models;
using Client.Mvvm.Commands;
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels
{
    public interface IWallsListViewModel 
{
    RelayCommand AutoCreateWallsForDisplayGroupsCommand { get; }

    RelayCommand AddWallCommand { get; }

    IWallInformationCardViewModel SelectedWallInformationCardViewModel { get; set; }

    ICollectionView WallCards { get; }

    bool CanCreateWalls { get; }

    void Initialise(IEditorContext editorContext);
}
}

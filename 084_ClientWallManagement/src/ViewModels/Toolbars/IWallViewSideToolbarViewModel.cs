/*
 * Side toolbar for viewing walls, with a recenter command and a not-in-edit-mode flag.
 */
using Client.Mvvm.Commands;
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels.Toolbars
{
    public interface IWallViewSideToolbarViewModel
    {
    RelayCommand RecenterViewCommand { get; }
    bool IsNotWallEditMode { get; }

    void Initialise(IEditorContext editorContext);
    }
}

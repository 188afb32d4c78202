/*
 * Side toolbar for the wall editor with recenter, undo and redo commands and a settable grid snap
 * flag, bracketed by Initialise and Cleanup.
 */
using Client.Mvvm.Commands;
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels.Toolbars
{
    public interface IWallEditorSideToolbarViewModel
    {
    RelayCommand RecenterViewCommand { get; }
    RelayCommand UndoCommand { get; }
    RelayCommand RedoCommand { get; }

    bool SnapToGridEnabled { get; set; }

    void Initialise(IEditorContext editorContext);
    void Cleanup();
    }
}

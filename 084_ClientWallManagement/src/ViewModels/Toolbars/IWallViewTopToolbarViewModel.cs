/*
 * Read-only top toolbar for viewing walls: position and size, whether a wall is selected, and the
 * not-in-edit-mode flag.
 */
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels.Toolbars
{
    public interface IWallViewTopToolbarViewModel
    {
    bool IsNotWallEditMode { get; }
    int X { get; }
    int Y { get; }
    int Height { get; }
    int Width { get; }
    bool IsViewWallSelected { get; }

    void Initialise(IEditorContext editorContext);
    }
}

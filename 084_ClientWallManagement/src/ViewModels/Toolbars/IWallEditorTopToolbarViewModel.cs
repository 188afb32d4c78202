/*
 * Top toolbar for the wall editor. It exposes overlay toggles, grid snap frequency, editable X, Y,
 * width and height, and a display group picked from DisplayGroups, with edit controls gated by
 * EditWallControlsVisible.
 */
using System.Collections.Generic;

using Client.Domain.Models;
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels.Toolbars
{
    public interface IWallEditorTopToolbarViewModel
    {
    bool DisplayGroupsOverlayEnabled { get; set; }
    bool WallsOverlayEnabled { get; set; }
    int SnapToGridFrequency { get; set; }
    bool EditWallControlsVisible { get; }
    int X { get; set; }
    int Y { get; set; }
    int Height { get; set; }
    int Width { get; set; }
    DisplayGroup DisplayGroup { get; set; }
    List<DisplayGroup> DisplayGroups { get; }
    void Initialise(IEditorContext editorContext);
    void Cleanup();
    }
}

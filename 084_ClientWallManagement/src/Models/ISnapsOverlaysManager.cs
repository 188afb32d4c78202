/*
 * Contract for overlay and snapping flags in the wall editor, observable through
 * INotifyPropertyChanged once given an editor context.
 */
using System.ComponentModel;

using Client.WallManagement.Models;

namespace Client.WallManagement.Models
{
    public interface ISnapsOverlaysManager : INotifyPropertyChanged
    {
    bool DisplayGroupsOverlayEnabled { get; set; }
    bool WallsOverlayEnabled { get; set; }
    /// <summary>
    /// Display-group, wall and grid snapping are read-only here; change them through the matching
    /// Set methods below.
    /// </summary>
    bool SnapToDisplayGroupsEnabled { get; }
    bool SnapToWallsEnabled { get; }
    bool SnapToScreensEnabled { get; set; }
    bool SnapToGridEnabled { get; }
    void Initialise(IEditorContext editorContext);
    void SetSnapToDisplayGroups(bool enabled);
    void SetSnapToGrid(bool enabled);
    void SetSnapToWalls(bool enabled);
    }
}

/*
 * Read-only binding surface for a desktop representation view. It exposes the server topology,
 * display groups, screens and desktop size, along with overlay, snap and visibility flags and the
 * child wall settings and zoom view models. Every member except Initialise is a getter, so the
 * view only reads state and Initialise supplies the editor context.
 */
using System.Collections.Generic;

using Client.Common.ViewModels;
using Client.Domain.Models;
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels
{
    public interface IDesktopRepViewModel
    {
    IWallSettingsViewModel WallSettingsViewModel { get; }
    IEditorContext EditorContext { get; }

    ServerTopology ServerTopology { get; }

    List<DisplayGroup> DisplayGroups { get; }

    List<Screen> Screens { get; }

    int DesktopWidth { get; }

    int DesktopHeight { get; }

    bool DisplayGroupsOverlayEnabled { get; }

    bool WallsOverlayEnabled { get; }

    IEnumerable<Wall> OverlayWalls { get; }

    bool WallEditorVisible { get; }

    bool WallSettingsVisible { get; }

    bool InDesignMode { get; }

    int SnapToGridFrequency { get; }

    bool SnapToGridEnabled { get; }

    IZoomScalingControlsViewModel ZoomScalingControlsViewModel { get; }

    void Initialise(IEditorContext editorContext);
    }
}

/*
 * Groups the editor's desktop view, info bar and three toolbar view models. Initialise takes the
 * editor context, and Cleanup is the matching teardown call.
 */
using Client.WallManagement.Models;
using Client.WallManagement.ViewModels.Toolbars;

namespace Client.WallManagement.ViewModels
{
    public interface IMainEditorViewModel
    {
    IDesktopRepViewModel DesktopRepViewModel { get; }
    IInfoBarViewModel InfoBarViewModel { get; }
    IWallEditorSideToolbarViewModel WallEditorSideToolbarViewModel { get; }
    IWallEditorTopToolbarViewModel WallEditorTopToolbarViewModel { get; }
    IWallViewSideToolbarViewModel WallViewSideToolbarViewModel { get; }
    void Initialise(IEditorContext editorContext);
    void Cleanup();
    }
}

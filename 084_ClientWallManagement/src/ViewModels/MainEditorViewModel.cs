/*
 * Holds the six sub-view-models of the wall editor screen and exposes them as read-only
 * properties: the desktop representation, the info bar, and side and top toolbars for both editing
 * and viewing. They arrive by constructor injection. Initialise hands one shared editor context to
 * all six, so it must run before any of them uses its context. Cleanup reaches only the two editor
 * toolbars.
 */
using Client.Mvvm;
using Client.WallManagement.Models;
using Client.WallManagement.ViewModels.Toolbars;

namespace Client.WallManagement.ViewModels
{
    internal sealed class MainEditorViewModel : ViewModelBase, IMainEditorViewModel
    {
        public MainEditorViewModel(
            IDesktopRepViewModel desktopRepViewModel,
            IInfoBarViewModel infoBarViewModel,
            IWallEditorSideToolbarViewModel wallEditorSideToolbarViewModel,
            IWallViewSideToolbarViewModel wallViewSideToolbarViewModel,
            IWallEditorTopToolbarViewModel wallEditorTopToolbarViewModel,
            IWallViewTopToolbarViewModel wallViewTopToolbarViewModel)
        {
            WallViewSideToolbarViewModel = wallViewSideToolbarViewModel;
            DesktopRepViewModel = desktopRepViewModel;
            InfoBarViewModel = infoBarViewModel;
            WallEditorSideToolbarViewModel = wallEditorSideToolbarViewModel;
            WallEditorTopToolbarViewModel = wallEditorTopToolbarViewModel;
            WallViewTopToolbarViewModel = wallViewTopToolbarViewModel;
        }

        public IDesktopRepViewModel DesktopRepViewModel { get; }

        public IInfoBarViewModel InfoBarViewModel { get; }

        public IWallEditorSideToolbarViewModel WallEditorSideToolbarViewModel { get; }

        public IWallViewSideToolbarViewModel WallViewSideToolbarViewModel { get; }

        public IWallEditorTopToolbarViewModel WallEditorTopToolbarViewModel { get; }

        public IWallViewTopToolbarViewModel WallViewTopToolbarViewModel { get; }

        /// <summary>
        /// Every child receives the same editorContext instance, so all six panels act on one
        /// editor state. They are initialised one after another in the order listed.
        /// </summary>
        public void Initialise(IEditorContext editorContext)
        {
            DesktopRepViewModel.Initialise(editorContext);
            InfoBarViewModel.Initialise(editorContext);
            WallEditorSideToolbarViewModel.Initialise(editorContext);
            WallViewSideToolbarViewModel.Initialise(editorContext);
            WallEditorTopToolbarViewModel.Initialise(editorContext);
            WallViewTopToolbarViewModel.Initialise(editorContext);
        }

        /// <summary>
        /// Only the editor top toolbar and then the editor side toolbar are cleaned up. The desktop
        /// representation, the info bar and both view toolbars get no call from here.
        /// WallManagementViewModel calls IMainEditorViewModel.Cleanup when its tab is closed.
        /// </summary>
        public void Cleanup()
        {
            WallEditorTopToolbarViewModel.Cleanup();
            WallEditorSideToolbarViewModel.Cleanup();
        }
    }
}

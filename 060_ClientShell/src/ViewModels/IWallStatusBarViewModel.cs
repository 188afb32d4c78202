/*
 * Declares a status bar exposing the wall server name and layout display text; Initialise takes
 * the banner properties view model, the wall and the window properties view model.
 */
using Client.WallController;
using Client.WallController.Asset.StatusBar;
using Client.WallController.Windows.Interfaces;

namespace Client.Shell.ViewModels
{
    public interface IWallStatusBarViewModel
    {
        string WallServerName { get; }
        string LayoutDisplayInfo { get; }
        void Initialise(IBannerPropertiesViewModel bannerPropertiesViewModel, IWall wall, IWindowPropertiesViewModel windowPropertiesViewModel);
    }
}

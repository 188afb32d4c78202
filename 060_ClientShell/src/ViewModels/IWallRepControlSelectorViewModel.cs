/*
 * Declares a selector exposing the main crop, crop status bar and cropping splash view models,
 * plus flags for whether the WallRep, cropping edit or cropping splash control is active;
 * Initialise takes the wall.
 */
using Client.Cropping.ViewModels;
using Client.WallController;

namespace Client.Shell.ViewModels
{
    public interface IWallRepControlSelectorViewModel
    {
        IMainCropViewModel MainCropViewModel { get; }
        ICroppingStatusViewModel CropStatusBarViewModel { get; }
        ICroppingSplashViewModel CroppingSplashViewModel { get; }
        bool IsWallRepActive { get; }
        bool IsCroppingEditControlActive { get; }
        bool IsCroppingSplashControlActive { get; }
        void Initialise(IWall wall);
    }
}

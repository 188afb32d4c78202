/*
 * View model for the asset tab, set up with the wall it shows.
 */
namespace Client.Shell.ViewModels
{
    using Client.WallController;

    public interface IAssetTabViewModel
    {
        void Initialise(IWall wall);
    }
}

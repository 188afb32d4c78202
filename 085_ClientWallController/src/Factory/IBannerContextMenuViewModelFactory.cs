/*
 * Declares a factory that creates banner context menu view models and takes them back through
 * Release.
 */
using Client.Domain.Asset;
using Client.WallController.Asset.Flyout;
using Client.WallController.Asset.Menu;

namespace Client.WallController.Factory
{
    public interface IBannerContextMenuViewModelFactory
    {
        IBannerContextMenuViewModel Create();
        void Release(IBannerContextMenuViewModel contextMenuViewModel);
    }
}

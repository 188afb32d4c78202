/*
 * Declares a banner context menu view model: menu items, edit and close commands, set up by
 * Initialise with a region and a wall.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Client.Domain.Asset;
using Client.WallController.Windows;

namespace Client.WallController.Asset.Menu
{
    public interface IBannerContextMenuViewModel
    {
        ObservableCollection<MenuItemData> ContextMenuItems { get; set; }
        ICommand EditBannerCommand { get; }
        ICommand CloseBannerCommand { get; }
        void Initialise(IBannerRegion region, IWall wall);
    }
}

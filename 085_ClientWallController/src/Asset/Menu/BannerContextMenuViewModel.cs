/*
 * Supplies the context menu for a banner region on a wall, with two translated entries, edit and
 * close. Initialise stores the region and wall and adds the entries, so it must run before either
 * command is used. Edit publishes an EditBannerEventArgs through the MVVM Light default messenger.
 * Close awaits the wall's close call for the region and only then sends a
 * CloseBannerFlyoutMessage.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Client.Domain.Asset;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.WallController.Asset.Flyout;
using Client.WallController.Messages;
using Client.WallController.Windows;
using Core.Language.Interface.Language;
using GalaSoft.MvvmLight.Messaging;

namespace Client.WallController.Asset.Menu
{
    public class BannerContextMenuViewModel : ViewModelBase, IBannerContextMenuViewModel
    {
        private readonly ITranslate translate;
        private ObservableCollection<MenuItemData> contextMenuItems;
        private IBannerRegion region;
        private IWall wall;

        public BannerContextMenuViewModel(ITranslate translate)
        {
            this.translate = translate;
            contextMenuItems = new ObservableCollection<MenuItemData>();
        }

        public ObservableCollection<MenuItemData> ContextMenuItems
        {
            get => contextMenuItems;

            set
            {
                if (contextMenuItems == value)
                {
                    return;
                }

                contextMenuItems = value;
                OnPropertyChanged(nameof(ContextMenuItems));
            }
        }

        /// <summary>
        /// Each read of these properties creates a new RelayCommand instance.
        /// </summary>
        public ICommand EditBannerCommand => new RelayCommand(OnEditBannerCommand);

        public ICommand CloseBannerCommand => new RelayCommand(async () => { await OnCloseBannerCommandAsync(); });

        public void Initialise(IBannerRegion region, IWall wall)
        {
            this.region = region;
            this.wall = wall;

            // Entries are appended, not replaced, so each further call adds another edit and close
            // pair.
            UpdateMenu();
        }

        private void UpdateMenu()
        {
            var editBannerMenu = new MenuItemData
            {
                Header = translate.Element("AssetTab", "0004", "Edit Banner"),
                Command = EditBannerCommand
            };

            var removeBannerMenu = new MenuItemData
            {
                Header = translate.Element("AssetTab", "0006", "Close Banner"),
                Command = CloseBannerCommand
            };

            contextMenuItems.Add(editBannerMenu);
            contextMenuItems.Add(removeBannerMenu);
        }

        private void OnEditBannerCommand()
        {
            // The edit request goes out as a message carrying the banner definition id and the
            // wall, and no result comes back.
            Messenger.Default.Send(new EditBannerEventArgs(region.BannerDefinitionId, wall, true, true));
        }

        private async Task OnCloseBannerCommandAsync()
        {
            await wall.CloseBanner(region.BannerRegionId);
            // The close-flyout message is sent only after CloseBanner has completed.
            Messenger.Default.Send(new CloseBannerFlyoutMessage());
        }
    }
}

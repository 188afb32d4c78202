/*
 * Builds the standard items of a window's context menu and runs the actions behind them. Each Add
 * method appends MenuItemData entries to the caller's collection. It picks headers, enabled state
 * and presence from the region's anchoring, maximised state, licence, OSD, coloured border and
 * streaming flags, and translates headers with English fallbacks. The Add methods also store the
 * region they are given: AddCellBasedDefaultOption sets clientRegionTemplate and the others set
 * clientRegion. Commands act on whatever was stored last at the moment they run, so one instance
 * serves one menu at a time.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Client.Mvvm.Commands;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.Messages;
using Core.Language.Interface.Language;
using GalaSoft.MvvmLight.Messaging;
using Client.Domain.Sources.Interfaces;

namespace Client.WallController.Windows
{
    public class WindowAdornerItemMenuItems : IWindowAdornerDefaultMenuItems
    {
        /// <summary>
        /// Translation section shared by every header here; each item pairs one of the ids below
        /// with the English default used as fallback.
        /// </summary>
        private static readonly string WindowContextMenu = "WindowContextMenu";

        private static readonly string CloseWindowItem = "0005";
        private static readonly string MaximizeWindowlItem = "0007";
        private static readonly string RestoreWindowItem = "0008";
        private static readonly string BringToFrontItem = "0009";
        private static readonly string SendToBackItem = "0010";
        private static readonly string OpenOsdItem = "0011";
        private static readonly string EditOsdItem = "0012";
        private static readonly string RemoveOsdItem = "0013";
        private static readonly string OpenColouredBorderItem = "0014";
        private static readonly string EditColouredBorderItem = "0015";
        private static readonly string RemoveColouredBorderItem = "0016";
        private static readonly string StartStreamingItem = "0017";
        private static readonly string StopStreamingItem = "0018";
        private static readonly string SaveFavouritelItem = "0019";

        private static readonly string CloseWindowDefault = "Close Window";
        private static readonly string MaximizeWindowDefault = "Maximize Window";
        private static readonly string RestoreWindowDefault = "Restore Window";
        private static readonly string BringToFrontDefault = "Bring To Front";
        private static readonly string SendToBackDefault = "Send To Back";
        private static readonly string OpenOsdDefault = "Add OSD";
        private static readonly string EditOsdDefault = "Edit OSD";
        private static readonly string RemoveOsdDefault = "Remove OSD";
        private static readonly string OpenColouredBorderDefault = "Add Coloured Border";
        private static readonly string EditColouredBorderDefault = "Edit Coloured Border";
        private static readonly string RemoveColouredBorderDefault = "Remove Coloured Border";
        private static readonly string StartStreamingDefault = "Start Streaming";
        private static readonly string StopStreamingDefault = "Stop Streaming";
        private static readonly string SaveFavouriteDefault = "Save as Favourite";

        private readonly ITranslate translate;
        /// <summary>
        /// Window-level target for the close, maximise, restore, z-order and streaming commands;
        /// set by AddDefaults, AddSaveAsFavourite and AddCloseMenuItem.
        /// </summary>
        private IClientDisplayRegion clientRegion;
        /// <summary>
        /// Cell-level target for the remote connection, OSD and coloured border commands and for
        /// the streaming source; set only by AddCellBasedDefaultOption.
        /// </summary>
        private IClientDisplayRegion clientRegionTemplate;

        public WindowAdornerItemMenuItems(ITranslate translate)
        {
            this.translate = translate;
        }

        /// <summary>
        /// Each property access builds a new RelayCommand with nothing cached, and the command
        /// reads the stored region only when it executes.
        /// </summary>
        public ICommand CloseWindowCommand => new RelayCommand(async () => await CloseWindowAsync());

        public ICommand MaximizeWindowCommand => new RelayCommand(async () => await MaximizeWindowAsync());

        public ICommand RestoreWindowCommand => new RelayCommand(async () => await RestoreWindowAsync());

        public ICommand BringToFrontCommand => new RelayCommand(async () => await BringToFrontAsync());

        public ICommand SendToBackCommand => new RelayCommand(async () => await SendToBackAsync());

        public ICommand OpenRemoteConnectionCommand => new RelayCommand(() => OpenRemoteConnection());

        public ICommand OpenOsdFlyoutCommand => new RelayCommand(() => OpenOsdFlyout());

        public ICommand OpenColouredBorderCommand => new RelayCommand(() => OpenColouredBorderFlyout());

        public ICommand RemoveOsdCommand => new RelayCommand(async () => await RemoveOsd());

        public ICommand RemoveColouredBorderCommand => new RelayCommand(async () => await RemoveColouredBorder());

        public ICommand UpdateStreamingStatusCommand => new RelayCommand(async () => await UpdateStreamingAsync());

        public ICommand SaveFavouriteCommand => new RelayCommand(() => this.SaveFavourite());

        public void AddDefaults(IClientDisplayRegion clientRegion, ObservableCollection<MenuItemData> contextMenuItems)
        {
            // Stored before the anchored check, so the region is kept even when the method returns
            // early.
            this.clientRegion = clientRegion;
            // Anchored windows get no z-order or maximise/restore items; in that case
            // AddCloseMenuItem puts the separator above Close instead.
            if (clientRegion.IsAnchored)
            {
                return;
            }

            var bringToFront = new MenuItemData
            {
                Header = translate.Element(WindowContextMenu, BringToFrontItem, BringToFrontDefault),
                Command = BringToFrontCommand,
                SeparatorAbove = true
            };

            var sendToBack = new MenuItemData
            {
                Header = translate.Element(WindowContextMenu, SendToBackItem, SendToBackDefault),
                Command = SendToBackCommand
            };

            // Restore and Maximize are mutually exclusive: a maximised window enables only
            // Restore, and any other window enables only Maximize.
            var restore = new MenuItemData
            {
                Header = translate.Element(WindowContextMenu, RestoreWindowItem, RestoreWindowDefault),
                Command = RestoreWindowCommand,
                IsEnabled = clientRegion.IsMaximised
            };

            var maximize = new MenuItemData
            {
                Header = translate.Element(WindowContextMenu, MaximizeWindowlItem, MaximizeWindowDefault),
                Command = MaximizeWindowCommand,
                IsEnabled = !clientRegion.IsMaximised
            };

            contextMenuItems.Add(bringToFront);
            contextMenuItems.Add(sendToBack);
            contextMenuItems.Add(restore);
            contextMenuItems.Add(maximize);
        }

        public void AddSaveAsFavourite(IClientDisplayRegion clientRegion, ObservableCollection<MenuItemData> contextMenuItems)
        {
            this.clientRegion = clientRegion;
            // Save as Favourite is offered only when the wall's licence is pro.
            if (!clientRegion.Wall.LicenseTypeIsPro)
            {
                return;
            }
            
            var saveFavourite = new MenuItemData
            {
                Header = translate.Element(WindowContextMenu, SaveFavouritelItem, SaveFavouriteDefault),
                Command = this.SaveFavouriteCommand
            };
            
            contextMenuItems.Add(saveFavourite); 
        }
        
        public void AddCloseMenuItem(IClientDisplayRegion clientRegion, ObservableCollection<MenuItemData> contextMenuItems)
        {
            this.clientRegion = clientRegion;
            // For an anchored region the z-order group is skipped, so Close takes the separator
            // that Bring To Front would otherwise carry.
            var closeWindow = new MenuItemData
            {
                Header = translate.Element(WindowContextMenu, CloseWindowItem, CloseWindowDefault),
                Command = CloseWindowCommand,
                SeparatorAbove = clientRegion.IsAnchored
            };
            contextMenuItems.Add(closeWindow);
        }

        public void AddCellBasedDefaultOption(IClientDisplayRegion clientRegion, ObservableCollection<MenuItemData> contextMenuItems)
        {
            clientRegionTemplate = clientRegion;
            // Only the first source is considered, here and for streaming below; a region with no
            // sources gets neither the remote connection item nor the streaming item.
            var source = clientRegion.Sources.FirstOrDefault();

            // Shown for non-carousel regions whose first source supports remote connection, but
            // enabled only once that connection is configured.
            if (source != null && !clientRegion.IsCarousel && source.Definition.IsRemoteConnectionSupported)
            {
                var remoteConnection = new MenuItemData
                {
                    Header = translate.Element("SourceTab", "0010", "Open Remote Connection"),
                    Command = OpenRemoteConnectionCommand,
                    IsEnabled = source.Definition.IsRemoteConnectionConfigured
                };

                contextMenuItems.Add(remoteConnection);
            }
            
            // Hidden for Viewer licences. Otherwise the header reads Edit OSD when an OSD exists
            // and Add OSD when not, and Remove OSD is added only in the first case.
            if (clientRegion.SupportsOsd && clientRegion.Wall.LicenseType != DongleType.Viewer)
            {
                var header = clientRegionTemplate.HasOsdConfigured ? translate.Element(WindowContextMenu, EditOsdItem, EditOsdDefault) :
                    translate.Element(WindowContextMenu, OpenOsdItem, OpenOsdDefault);

                var openOsd = new MenuItemData
                {
                    Header = header,
                    Command = OpenOsdFlyoutCommand,
                    IsEnabled = true
                };

                contextMenuItems.Add(openOsd);

                if (clientRegionTemplate.HasOsdConfigured)
                {
                    var removeOsd = new MenuItemData
                    {
                        Header = translate.Element(WindowContextMenu, RemoveOsdItem, RemoveOsdDefault),
                        Command = RemoveOsdCommand,
                        IsEnabled = true
                    };
                    contextMenuItems.Add(removeOsd);
                }
            }

            // Same pattern as the OSD block, driven by the coloured border flags.
            if (clientRegion.SupportsColouredBorders && clientRegion.Wall.LicenseType != DongleType.Viewer)
            {
                var header = clientRegionTemplate.HasColouredBorderConfigured ? translate.Element(WindowContextMenu, EditColouredBorderItem, EditColouredBorderDefault) :
                    translate.Element(WindowContextMenu, OpenColouredBorderItem, OpenColouredBorderDefault);

                var openColouredBorder = new MenuItemData
                {
                    Header = header,
                    Command = OpenColouredBorderCommand,
                    IsEnabled = true
                };

                contextMenuItems.Add(openColouredBorder);

                if (clientRegionTemplate.HasColouredBorderConfigured)
                {
                    var removeColouredBorder = new MenuItemData
                    {
                        Header = translate.Element(WindowContextMenu, RemoveColouredBorderItem, RemoveColouredBorderDefault),
                        Command = RemoveColouredBorderCommand,
                        IsEnabled = true
                    };
                    contextMenuItems.Add(removeColouredBorder);
                }
            }

            // The cast yields null for non-RGB definitions, and the == true comparison treats that
            // null as false, so only RGB sources that support streaming get the item.
            var rgbSource = clientRegion.Sources?.FirstOrDefault()?.Definition as IRgbSourceDefinition;
            if (rgbSource?.IsStreamingSupported == true)
            {
                // One command serves both states; only the header differs, chosen from IsStreaming
                // when the menu is built.
                var startStopStreaming = !rgbSource.IsStreaming 
                    ? new MenuItemData
                    {
                        Header = translate.Element(WindowContextMenu, StartStreamingItem, StartStreamingDefault),
                        Command = UpdateStreamingStatusCommand,
                        IsEnabled = true
                    }
                    : new MenuItemData
                    {
                        Header = translate.Element(WindowContextMenu, StopStreamingItem, StopStreamingDefault),
                        Command = UpdateStreamingStatusCommand,
                        IsEnabled = true
                    };

                contextMenuItems.Add(startStopStreaming);
            }
        }

        private async Task CloseWindowAsync()
        {
            await clientRegion.CloseWindowAsync();
        }

        private async Task MaximizeWindowAsync()
        {
            await clientRegion.MaximizeAsync();
        }

        private async Task RestoreWindowAsync()
        {
            await clientRegion.RestoreAsync();
        }

        private async Task BringToFrontAsync()
        {
            await clientRegion.BringToFrontAsync();
        }

        private async Task SendToBackAsync()
        {
            await clientRegion.SendToBackAsync();
        }

        private void OpenRemoteConnection()
        {
            clientRegionTemplate.OpenRemoteConnection();
        }

        private async Task UpdateStreamingAsync()
        {
            // Acts on the window stored in clientRegion but passes the first source of
            // clientRegionTemplate, so both Add calls must have run for the same menu before this
            // executes; with no sources the definition passed is null.
            await clientRegion.UpdateStreamingStatus(clientRegionTemplate.Sources.FirstOrDefault()?.Definition);
        }

        private void OpenOsdFlyout()
        {
            // Opening is handed to the messenger; the flyout receives the cell's id, its carousel
            // flag and its wall.
            Messenger.Default.Send(new OpenOsdFlyoutMessage(clientRegionTemplate.DisplayRegionId, clientRegionTemplate.IsCarousel, clientRegionTemplate.Wall));
        }

        private void OpenColouredBorderFlyout()
        {
            Messenger.Default.Send(new OpenColouredBorderFlyoutMessage(clientRegionTemplate.DisplayRegionId, clientRegionTemplate.IsCarousel, clientRegionTemplate.Wall));
        }

        private async Task RemoveOsd()
        {
            // The server removal is awaited first, so the close message goes out only if it
            // completes without throwing; each send uses a fresh Guid.
            await clientRegionTemplate.Wall.Connection.ServiceInstance.RemoveOnScreenDisplayAsync(clientRegionTemplate.DisplayRegionId);
            Messenger.Default.Send(new CloseOsdFlyoutMessage(clientRegionTemplate.DisplayRegionId, Guid.NewGuid()));
        }

        private async Task RemoveColouredBorder()
        {
            await clientRegionTemplate.Wall.Connection.ServiceInstance.RemoveBorderAsync(clientRegionTemplate.DisplayRegionId);
            Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(clientRegionTemplate.DisplayRegionId, Guid.NewGuid()));
        }

        private void SaveFavourite()
        {
            // SaveAssetViewModel picks up this message and opens its popup.
            Messenger.Default.Send(new OpenSaveFavouriteFlyoutMessage());
        }
    }
}

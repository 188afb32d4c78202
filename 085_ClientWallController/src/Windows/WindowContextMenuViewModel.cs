/*
 * View model that owns a window's context menu collection and rebuilds it whenever carousel state
 * changes. UpdateContextMenu clears the list and refills it in a fixed order. Carousel items come
 * from this class; cell items, window defaults, save as favourite and close come from the shared
 * default menu provider. Toggling, starting and stopping the carousel act on TemplateCellRegion,
 * then rebuild the menu so headers and enabled states match the new state.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.WallController.Messages;
using Client.WallController.Models;
using Client.WallController.Sources.Tags;
using Core.Language.Interface.Language;
using Core.Utility;
using GalaSoft.MvvmLight.Messaging;

namespace Client.WallController.Windows
{
    public class WindowContextMenuViewModel : ViewModelBase
    {
        private static readonly string WindowContextMenu = "WindowContextMenu";

        private static readonly string StartCarouselItem = "0001";
        private static readonly string StopCarouselItem = "0002";
        private static readonly string CarouselOffItem = "0003";
        private static readonly string CarouselOnItem = "0004";
        private static readonly string EditCarouselItem = "0006";
        
        private static readonly string EditCarouselDefault = "Edit Carousel";
        private static readonly string StopCarouselDefault = "Stop Carousel";
        private static readonly string StartCarouselDefault = "Start Carousel";
        private static readonly string CarouselOnDefault = "Toggle Carousel On";
        private static readonly string CarouselOffDefault = "Toggle Carousel Off";
        
        private readonly ClientDisplayRegion parentClientRegion;
        private readonly MultiSelectedItemsModel sourceSelectionModel;
        private readonly ITranslate translate;
        private readonly IWindowAdornerDefaultMenuItems adornerDefaultMenuItems;

        private ObservableCollection<MenuItemData> contextMenuItems;

        public WindowContextMenuViewModel(ClientDisplayRegion parentClientRegion, 
            MultiSelectedItemsModel sourceSelectionModel,
            ITranslate translate, 
            IWindowAdornerDefaultMenuItems adornerDefaultMenuItems)
        {
            ValueGuard.ThrowIfNull(parentClientRegion, nameof(parentClientRegion));
            ValueGuard.ThrowIfNull(translate, nameof(translate));

            ContextMenuItems = new ObservableCollection<MenuItemData>();
            this.parentClientRegion = parentClientRegion;
            this.sourceSelectionModel = sourceSelectionModel;
            // Must be set before UpdateContextMenu below, which reads it for the carousel and cell
            // items; it starts as the parent window region and can be replaced later through its
            // setter.
            this.TemplateCellRegion = this.parentClientRegion;
            this.translate = translate;
            this.adornerDefaultMenuItems = adornerDefaultMenuItems;
            this.UpdateContextMenu();
        }

        public ObservableCollection<MenuItemData> ContextMenuItems
        {
            get => contextMenuItems;
            set
            {
                contextMenuItems = value;
                OnPropertyChanged(nameof(ContextMenuItems));
            }
        }

        public ClientDisplayRegion TemplateCellRegion { get; set; }

        public ICommand OpenCarouselFlyoutCommand => new RelayCommand(() => OpenCarouselFlyout());

        public ICommand ToggleCarouselFlagCommand => new RelayCommand(async () => await ToggleCarouselFlag(), CanToggleCarousel);

        public ICommand StartCarouselCommand => new RelayCommand(async () => await StartCarousel(), CanCarouselRun);

        public ICommand StopCarouselCommand => new RelayCommand(async () => await StopCarousel());

        public void UpdateContextMenu()
        {
            // The same collection instance is cleared and refilled rather than replaced, so a
            // bound view sees the change through collection notifications and the ContextMenuItems
            // setter is not raised.
            ContextMenuItems.Clear();
            this.AddCarouselMenuItems();
            // Cell items use TemplateCellRegion while the remaining defaults use the parent window
            // region; the provider stores both, and its commands rely on them.
            this.adornerDefaultMenuItems.AddCellBasedDefaultOption(this.TemplateCellRegion, this.ContextMenuItems);
            this.adornerDefaultMenuItems.AddDefaults(this.parentClientRegion, this.ContextMenuItems);
            this.adornerDefaultMenuItems.AddSaveAsFavourite(this.parentClientRegion, this.ContextMenuItems);
            this.adornerDefaultMenuItems.AddCloseMenuItem(this.parentClientRegion, this.contextMenuItems);
        }

        private void AddCarouselMenuItems()
        {
            // The header names the action: Toggle Carousel Off when the cell is a carousel, Toggle
            // Carousel On when it is not.
            var toggleCarousel = new MenuItemData
            {
                Header = TemplateCellRegion.IsCarousel ? translate.Element(WindowContextMenu, CarouselOffItem, CarouselOffDefault) :
                    translate.Element(WindowContextMenu, CarouselOnItem, CarouselOnDefault),
                Command = ToggleCarouselFlagCommand
            };

            ContextMenuItems.Add(toggleCarousel);

            if (TemplateCellRegion.IsCarousel)
            {
                var editCarousel = new MenuItemData
                {
                    Header = translate.Element(WindowContextMenu, EditCarouselItem, EditCarouselDefault),
                    Command = OpenCarouselFlyoutCommand
                };

                var stopCarousel = new MenuItemData
                {
                    Header = translate.Element(WindowContextMenu, StopCarouselItem, StopCarouselDefault),
                    Command = StopCarouselCommand
                };

                var startCarousel = new MenuItemData
                {
                    Header = translate.Element(WindowContextMenu, StartCarouselItem, StartCarouselDefault),
                    Command = StartCarouselCommand
                };

                // Start and Stop are both listed but only one is enabled: Stop while the carousel
                // runs, Start while it is idle.
                if (TemplateCellRegion.IsCarouselActive)
                {
                    startCarousel.IsEnabled = false;
                }
                else
                {
                    stopCarousel.IsEnabled = false;
                }

                ContextMenuItems.Add(startCarousel);
                ContextMenuItems.Add(stopCarousel);
                ContextMenuItems.Add(editCarousel);
            }
        }
        
        private async Task ToggleCarouselFlag()
        {
            // A running carousel is stopped first, whichever branch follows.
            if (TemplateCellRegion.IsCarouselActive)
            {
                await TemplateCellRegion.StopCarouselAsync();
            }

            if (TemplateCellRegion.IsCarousel)
            {
                // This cell's carousel flyout is told to close, with Guid.Empty, before carousel
                // mode is switched off.
                Messenger.Default.Send(new CloseCarouselFlyoutMessage(TemplateCellRegion.DisplayRegionId, Guid.Empty));
                await TemplateCellRegion.CarouselOffAsync();
            }
            else
            {
                await TemplateCellRegion.CarouselOnAsync();
            }

            this.UpdateContextMenu();
        }

        private bool CanToggleCarousel()
        {
            // An active carousel can always be toggled; otherwise the cell needs at least one
            // source.
            return TemplateCellRegion.IsCarouselActive ? true : this.IsCarouselSourceValid();
        }
        
        private async Task StartCarousel()
        {
            // The menu is rebuilt only when the start reports success; on false the menu keeps its
            // current items.
            if (!await TemplateCellRegion.StartCarouselAsync())
            {
                return;
            }

            this.UpdateContextMenu();
        }

        private bool IsCarouselSourceValid()
        {
            return TemplateCellRegion?.Sources?.Any() == true;
        }
        
        private bool CanCarouselRun()
        {
            // Needs two or more sources: one source gives false, and a null region or source list
            // yields null > 1, which is also false.
            return TemplateCellRegion?.Sources?.Count() > 1;
        }

        private async Task StopCarousel()
        {
            await TemplateCellRegion.StopCarouselAsync();
            this.UpdateContextMenu();
        }
        
        private void OpenCarouselFlyout()
        {
            // The event carries the selection model given to the constructor and names the cell
            // region to edit.
            Messenger.Default.Send(new EditCarouselEventArgs(this.sourceSelectionModel) { Region = this.TemplateCellRegion });
        }
    }
}

/*
 * Backs a carousel editing flyout for one display region. On opening, it copies the region's
 * sources into an observable list of edit models and clears the shared command manager's history.
 * Edits to the list and settings go through undoable commands on that manager. Dirty state from
 * the sources, the list and the skip-vision flag is combined into IsDirty. Applying pushes the
 * list to the region and restarts its carousel. Initialise must be called once after construction,
 * because it creates two of the relay commands and subscribes to the messenger and to Sources.
 */
namespace Client.WallController.Carousel
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows;
    using Client.Common.Commands;
    using Client.Domain.Enums;
    using Client.Domain.Models;
    using Client.Domain.Sources.Interfaces;
    using Client.Mvvm.Commands;
    using Client.WallController.Carousel.Commands;
    using Client.WallController.Helpers;
    using Client.WallController.Messages;
    using Client.WallController.Models;
    using Client.WallController.Sources.Tags;
    using Client.WallController.Windows;
    using global::Core.Language.Interface.Language;
    using global::Core.Utility.Interfaces;
    using GalaSoft.MvvmLight.Messaging;
    using Client.Core.Interface.Services;

    #endregion

    public class EditCarouselViewModel : INotifyPropertyChanged
    {
        #region fields

        /// <summary>
        /// The same manager is handed to every source edit model, so undo history spans list edits
        /// and per-source edits.
        /// </summary>
        private readonly ICommandManager commandManager;

        private readonly IFlyoutCloseHelper flyoutCloseHelper;

        private readonly ILocalNotificationService localNotificationService;

        private readonly IMessageBoxWrapper messageBoxWrapper;

        private readonly ITranslate translate;

        private bool flyoutIsOpen;

        private ClientDisplayRegion clientRegion;

        /// <summary>
        /// Set on opening when the region's carousel is not active. This makes the state count as
        /// unsaved until changes are applied.
        /// </summary>
        private bool stoppedWhilstOpening;

        /// <summary>
        /// Set by any change to Sources and by skip-vision changes. It is cleared only on opening
        /// and after a successful apply.
        /// </summary>
        private bool localIsDirty;

        private string warningHeader;

        private string warningBody;

        /// <summary>
        /// Assigned only when the flyout opens. AddSource reads it, so it is null before the first
        /// opening.
        /// </summary>
        private MultiSelectedItemsModel multiSelectedItemsModel;

        private bool skipVisionNoSignalCarousel;

        #endregion

        #region constructors

        public EditCarouselViewModel(
            ICommandManager commandManager, 
            IFlyoutCloseHelper flyoutCloseHelper,
            ILocalNotificationService localNotificationService, 
            IMessageBoxWrapper messageBoxWrapper, 
            ITranslate translate)
        {
            this.commandManager = commandManager;
            this.flyoutCloseHelper = flyoutCloseHelper;
            this.localNotificationService = localNotificationService;
            this.messageBoxWrapper = messageBoxWrapper;
            this.translate = translate;
            this.flyoutIsOpen = false;
            this.skipVisionNoSignalCarousel = false;
            Sources = new ObservableCollection<CarouselEditSourceModel>();

            UndoCommand = new RelayCommand(
                () =>
                    {
                        this.commandManager.Undo();
                    }, 
                () => this.commandManager.UndoAvailable);

            RedoCommand = new RelayCommand(
                () =>
                {
                    this.commandManager.Redo();
                }, 
                () => this.commandManager.RedoAvailable);
        }

        #endregion

        #region props

        public event PropertyChangedEventHandler PropertyChanged;

        public RelayCommand UndoCommand { get; }


        public RelayCommand RedoCommand { get; }

        /// <summary>
        /// Stays null until Initialise runs.
        /// </summary>
        public RelayCommand ApplyCarouselChanges { get; private set; }
        public RelayCommand ClosedCarouselFlyoutCommand{ get; private set; }

        public ObservableCollection<CarouselEditSourceModel> Sources { get; }

        /// <summary>
        /// Computed on each read. SourcesOnCollectionChanged raises its change notification,
        /// because list edits are what change it.
        /// </summary>
        public bool DisplayVisionCheckBox => Sources.Any(x => x.IsVisionSource);

        /// <summary>
        /// Always false with fewer than two sources, whatever the flags say. For example, one dirty
        /// source gives false, while two clean sources after opening a stopped carousel give true.
        /// </summary>
        public bool IsDirty =>
            Sources.Count() > 1 && (Sources.Any(x => x.IsDirty) || this.stoppedWhilstOpening || this.localIsDirty);

        public bool FlyoutIsOpen
        {
            get
            {
                return this.flyoutIsOpen;
            }

            set
            {
                // The field is set before the message is sent. When closing, this view model's own
                // close handler therefore finds FlyoutIsOpen already false and returns at its
                // first check.
                this.flyoutIsOpen = value;

                if (!this.flyoutIsOpen)
                {
                    Messenger.Default.Send(new CloseCarouselFlyoutMessage(true));
                }

                OnPropertyChanged();
            }
        }

        public ClientDisplayRegion Region
        {
            get
            {
                return this.clientRegion;
            }

            set
            {
                this.clientRegion = value;
                OnPropertyChanged();
            }
        }

        public bool SkipVisionNoSignalCarousel
        {
            get => this.skipVisionNoSignalCarousel;

            set
            {
                // An unchanged value creates no command, so no empty undo step is recorded.
                if (skipVisionNoSignalCarousel == value)
                {
                    return;
                }

                // The command's Execute stores the value through SetSkipVisionNoSignalCarousel, so
                // the backing field is not written here.
                commandManager.ExecuteCommand(new ToggleSkipVisionCommand(this, value));
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// The initialise.
        /// </summary>
        public void Initialise()
        {
            Messenger.Default.Register<EditCarouselEventArgs>(this, OpenEditCarouselFlyout);
            Messenger.Default.Register<AddSourceCarouselMessage>(
                this,
                async message => { await AddSource(message); });
            Messenger.Default.Register<CloseCarouselFlyoutMessage>(
                this,
                async message => { await CloseEditCarouselFlyout(message); });

            // The literal strings are fallback texts passed with each translation key.
            this.warningHeader = this.translate.Element("Generic", "0031", "Are you sure?");
            this.warningBody =
                this.translate.Element(
                    "CarouselSettings",
                    "0002",
                    "Would you like to apply unsaved carousel changes?");
            // Apply is allowed only when a region is set and none of that region's sources report
            // validation errors. This is re-checked only when RefreshApplyCarouselCanExecute is
            // called.
            this.ApplyCarouselChanges =
                new RelayCommand(
                    async () => { await OnApplyCarouselChangesCommand(); },
                    () =>
                        {
                            var region = this.Region;
                            if (region == null)
                            {
                                return false;
                            }

                            return !region.Sources.Any(s => s.HasValidationErrors);
                        });
            
            ClosedCarouselFlyoutCommand = new RelayCommand(CloseCommand);

            
            // Every add, remove, move or clear marks the list dirty. That includes the rebuild
            // done on opening, which is why OpenEditCarouselFlyout clears localIsDirty afterwards.
            Sources.CollectionChanged += SourcesOnCollectionChanged;
        }

        public void RefreshApplyCarouselCanExecute()
        {
            this.ApplyCarouselChanges.RaiseCanExecuteChangedEvent();
        }

        public void DropSourceMoved(CarouselEditSourceModel modelToMove, int newIndex)
        {
            commandManager.ExecuteCommand(new MoveSourceCommand(this, modelToMove, newIndex));
        }

        public void DropSourceSwitch(
            CarouselEditSourceModel modelToMove,
            int dropIndex,
            CarouselEditSourceModel originalModel,
            int originalIndex)
        {
            commandManager.ExecuteCommand(new SwapSourceCommand(this, modelToMove, dropIndex, originalModel, originalIndex));
        }

        /// <summary>
        /// Writes the field directly and marks the view model dirty. Because undo uses this too,
        /// undoing a toggle still leaves localIsDirty set.
        /// </summary>
        public void SetSkipVisionNoSignalCarousel(bool isChecked)
        {
            this.skipVisionNoSignalCarousel = isChecked;
            localIsDirty = true;
            this.OnPropertyChanged(nameof(this.IsDirty));
            this.OnPropertyChanged(nameof(this.SkipVisionNoSignalCarousel));
        }
        

        // Create the OnPropertyChanged method to raise the event
        // The calling member's name will be used as the parameter.
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private async Task OnApplyCarouselChangesCommand()
        {
            // If the region rejects the update, no state is cleared, so IsDirty keeps reporting
            // unsaved changes.
            if (!await this.clientRegion.UpdateCarouselAsync(this.Sources.ToList(), this.SkipVisionNoSignalCarousel))
            {
                return;
            }

            await this.clientRegion.StartCarouselAsync();
            this.stoppedWhilstOpening = false;
            this.localIsDirty = false;
            OnPropertyChanged(nameof(this.IsDirty));

            foreach (var model in Sources)
            {
                model.IsDirty = false;
            }
        }

        private async Task AddSource(AddSourceCarouselMessage message)
        {
            // Items checked in the multi-select model take precedence. The source carried by the
            // message is used only when nothing is checked.
            var droppedItems = this.multiSelectedItemsModel.GetListOfDroppedItems();

            if (droppedItems.Count == 0)
            {
                droppedItems.Add(message.Source);
            }

            // Checkboxes are reset before the schedule lookups are awaited.
            this.multiSelectedItemsModel.ResetAllCheckboxes();

            // Each item gets its own AddSourceCommand, so undo removes the added sources one at a
            // time, starting from the last.
            foreach (var droppedItem in droppedItems)
            {
                var schedule = await this.Region.GetSourceScheduleForSourceDefinition(droppedItem);
                var newSource = new CarouselEditSourceModel(this.commandManager, schedule);
                newSource.PropertyChanged += this.CarouselSourceOnPropertyChanged;
                newSource.DeleteCommandExecute = DeleteCommandExecute;
                commandManager.ExecuteCommand(new AddSourceCommand(this, newSource));
            }
        }

        

        private void OpenEditCarouselFlyout(EditCarouselEventArgs eventArgs)
        {
            // Regions that are not a ClientDisplayRegion are ignored and the flyout stays closed.
            var region = eventArgs.Region as ClientDisplayRegion;

            if (region == null)
            {
                return;
            }
            this.multiSelectedItemsModel = eventArgs.SourceSelectionModel;
            // Asks the other flyouts to close, each with a warning prompt.
            Messenger.Default.Send(new CloseOsdFlyoutMessage(true) { DisplayWarning = true });
            Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(true) { DisplayWarning = true });
            Messenger.Default.Send(new CloseBannerFlyoutMessage() { DisplayWarning = true });
            FlyoutIsOpen = true;

            Region = region;

            // Old models are unsubscribed before the list is cleared, so discarded models no
            // longer raise IsDirty notifications here.
            foreach (var editCarouselSourceModel in Sources)
            {
                editCarouselSourceModel.PropertyChanged -= this.CarouselSourceOnPropertyChanged;
            }

            this.Sources.Clear();
            foreach (var source in Region.Sources)
            {
                var viewModel = new CarouselEditSourceModel(commandManager, source);
                viewModel.PropertyChanged += this.CarouselSourceOnPropertyChanged;
                viewModel.DeleteCommandExecute = DeleteCommandExecute;
                Sources.Add(viewModel);
            }

            // Goes through the property setter, which may issue a command and set localIsDirty.
            // The next lines then overwrite the dirty state, so this order has to stay.
            SkipVisionNoSignalCarousel = Region.SkipVisionNoSignalCarousel;
            this.stoppedWhilstOpening = !region.IsCarouselActive;
            this.localIsDirty = false;
            OnPropertyChanged(nameof(this.IsDirty));
            // Runs after loading, so the skip-vision command issued above comes before the reset.
            commandManager.Reset();
        }

        private void DeleteCommandExecute(CarouselEditSourceModel sourceModel)
        {
           // The carousel keeps at least two sources. For example, with three sources a delete
           // goes ahead and leaves two, while with two an error notification is shown and no
           // command runs.
           if (this.Sources.Count <= 2)
           {
               this.localNotificationService.Show(
                   "SystemNotifications",
                   new SystemNotificationInfo()
                   {
                       HeaderId = "0148",
                       HeaderDefaultText = "Carousel Error.",
                       BodyId = "0149",
                       BodyDefaultText = "Failed to delete source from carousel, carousel must  have 2 or more sources in.",
                       ExtraBody = new List<string>(),
                       Type = SystemNotificationType.Error
                   });

               return;
           }

           commandManager.ExecuteCommand(new DeleteSourceCommand(this, sourceModel));
        }

        private void CarouselSourceOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Only IsDirty changes from a source are forwarded. Other property changes are
                // ignored.
                case nameof(CarouselEditSourceModel.IsDirty):
                    OnPropertyChanged(nameof(this.IsDirty));
                    break;
            }
        }

        private async Task CloseEditCarouselFlyout(CloseCarouselFlyoutMessage message)
        {
            if (!this.FlyoutIsOpen)
            {
                return;
            }
            // Targets the parent region's id when there is one, otherwise the region's own id, and
            // Guid.Empty when there is no region.
            var displayid = this.Region?.Parent?.DisplayRegionId ?? this.Region?.DisplayRegionId ?? Guid.Empty;

            if (this.flyoutCloseHelper.MessageNotTargeting(message, displayid))
            {
                return;
            }
            
            // A warning is shown only when the message requests one and there are unsaved changes.
            // Choosing Yes awaits the apply before closing. Choosing No, or a failed apply, still
            // closes with the edits unapplied.
            if (message.DisplayWarning && this.IsDirty)
            {
                if (this.messageBoxWrapper.Show(this.warningBody, this.warningHeader, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    await OnApplyCarouselChangesCommand();
                }
            }
            
            FlyoutIsOpen = false;
        }

        private void CloseCommand()
        {
            FlyoutIsOpen = false;
        }

        /// <summary>
        /// Any list change marks the view model dirty and refreshes the two properties that depend
        /// on the list.
        /// </summary>
        private void SourcesOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.localIsDirty = true;
            this.OnPropertyChanged(nameof(this.IsDirty));
            this.OnPropertyChanged(nameof(this.DisplayVisionCheckBox));
        }
        #endregion
    }
}

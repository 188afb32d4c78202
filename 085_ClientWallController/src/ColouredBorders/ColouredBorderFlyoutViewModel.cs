/*
 * Drives the coloured-border editor for one display region of a wall, fed by messenger requests to
 * open and close it. Opening fetches the region's border from the wall service, or the service
 * default when none exists, and hands it to three child option view-models whose dirty flags
 * decide whether Apply is enabled. Applying gathers the children's current values into one border
 * DTO and sends it back for the stored region. Initialise must run first, because it registers the
 * message handlers and creates both commands; the region id and wall stored at open are what apply
 * and close act on.
 */
using Client.Core.Interface.Services;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.ColouredBorders;
using Client.WallController.Helpers;
using Client.WallController.Messages;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Core.Utility.Interfaces;
using Core.Language.Interface.Language;
using GalaSoft.MvvmLight.Messaging;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.ComponentModel;
using Client.Domain.Enums;
using Client.Domain.Models;

namespace Client.WallController.ColouredBorders
{
    /// <summary>
    /// Business Logic for the Flyout
    /// </summary>
    public class ColouredBorderFlyoutViewModel : ViewModelBase
    {
        /// <summary>
        /// Decides whether a close message is aimed at the region this flyout is editing.
        /// </summary>
        private readonly IFlyoutCloseHelper flyoutCloseHelper;
        private readonly ILocalNotificationService localNotificationService;
        private readonly IMessageBoxWrapper messageBoxWrapper;

        /// <summary>
        /// Backing field for FlyoutIsOpen; CloseFlyout ignores every message while this is false.
        /// </summary>
        private bool flyoutIsOpen;
        /// <summary>
        /// Region being edited; set on open, reset to Guid.Empty on a messenger close, and used
        /// both for the apply request and for close-message targeting.
        /// </summary>
        private Guid displayRegionId;
        /// <summary>
        /// Wall whose service connection loads and saves the border; cleared on a messenger close.
        /// </summary>
        private IWall wall;
        /// <summary>
        /// True while an apply request is in flight, which forces ApplyEnabled to false so the
        /// request cannot be started twice.
        /// </summary>
        private bool processApply;
        /// <summary>
        /// True when the region had no border and the service default was loaded, which enables
        /// Apply without any edit so the default can be saved; cleared at the start of every apply.
        /// </summary>
        private bool isDefaultBorderModel;
        private string warningHeader;
        private string warningBody;
        /// <summary>
        /// Taken from the open message; UseCarouselDefaultColours is only sent as true when this is
        /// set.
        /// </summary>
        private bool isCarousel;

        /// <summary>
        /// Initialises a new instance of the <see cref="ColouredBorderFlyoutViewModel"/> class.
        /// </summary>
        public ColouredBorderFlyoutViewModel(IColourOptionsViewModel colourOptionsViewModel, IDimensionOptionsViewModel dimensionOptionsViewModel, IFlashOptionsViewModel flashOptionsViewModel, IFlyoutCloseHelper flyoutCloseHelper, ILocalNotificationService localNotificationService, IMessageBoxWrapper messageBoxWrapper,
            ITranslate translate)
        {
            this.ColourOptionsViewModel = colourOptionsViewModel;
            this.DimensionOptionsViewModel = dimensionOptionsViewModel;
            this.FlashOptionsViewModel = flashOptionsViewModel;
            this.flyoutCloseHelper = flyoutCloseHelper;
            this.localNotificationService = localNotificationService;
            this.messageBoxWrapper = messageBoxWrapper;
            // Prompt texts are translated once here and reused by every unsaved-changes prompt in
            // CloseFlyout.
            this.warningHeader = this.warningHeader = translate.Element("Generic", "0031", "Are you sure?");
            warningBody = translate.Element("ColouredBorderFlyout", "0053","Would you like to apply unsaved Coloured Border changes?");
        }
        /// <summary>
        /// Gets or sets a value indicating whether flyout is open.
        /// </summary>
        public bool FlyoutIsOpen
        {
            get { return flyoutIsOpen; }

            set
            {
                // Equal values return early so binding listeners are not notified of a change that
                // did not happen.
                if (flyoutIsOpen == value)
                {
                    return;
                }

                flyoutIsOpen = value;
                OnPropertyChanged(nameof(FlyoutIsOpen));
            }
        }

        /// <summary>
        /// Gets a value indicating whether coloured border changes can be applied.
        /// </summary>
        public bool ApplyEnabled => !processApply && (
            this.ColourOptionsViewModel.IsDirty ||
            this.FlashOptionsViewModel.IsDirty ||
            this.DimensionOptionsViewModel.IsDirty || isDefaultBorderModel);
        
        /// <summary>
        /// Gets the color options view-model.
        /// </summary>
        public IColourOptionsViewModel ColourOptionsViewModel { get; }

        /// <summary>
        /// Gets the dimension options view-model.
        /// </summary>
        public IDimensionOptionsViewModel DimensionOptionsViewModel { get; }

        /// <summary>
        /// Gets the flash options view-model.
        /// </summary>
        public IFlashOptionsViewModel FlashOptionsViewModel { get; }

        /// <summary>
        /// Gets the apply coloured border command.
        /// </summary>
        public RelayCommand ApplyColouredBorderChanges { get; private set; }

        /// <summary>
        /// Gets the close flyout command.
        /// </summary>
        public RelayCommand ClosedColouredBorderFlyoutCommand { get; private set; }

        /// <summary>
        /// Method to initialise the flyout.
        /// </summary>
        public void Initialise()
        {
            // Handlers go to the default messenger with this instance as recipient; until
            // Initialise runs, no open or close message reaches the flyout and both commands are
            // null.
            Messenger.Default.Register<OpenColouredBorderFlyoutMessage>(this, async m => await OpenFlyout(m));
            Messenger.Default.Register<CloseColouredBorderFlyoutMessage>(this, async m => await CloseFlyout(m));

            // The apply command awaits the same method that runs when the user accepts the close
            // prompt.
            ApplyColouredBorderChanges = new RelayCommand(async () => await this.OnApplyOsdCommand());
            ClosedColouredBorderFlyoutCommand = new RelayCommand(this.CloseCommand);

            processApply = false;
        }

        /// <summary>
        /// The open flyout.
        /// </summary>
        private async Task OpenFlyout(OpenColouredBorderFlyoutMessage message)
        {
            // Region, wall and carousel flag are stored before any await, so apply and close act
            // on the region opened most recently.
            displayRegionId = message.DisplayRegionId;
            wall = message.Wall;
            isCarousel = message.IsCarousel;

            // Opening this flyout asks the carousel and OSD flyouts to close, with DisplayWarning
            // set so they can offer to save their own unsaved changes first.
            Messenger.Default.Send(new CloseCarouselFlyoutMessage(true)
            {
                DisplayWarning = true,
            });

            Messenger.Default.Send(new CloseOsdFlyoutMessage(true) { DisplayWarning = true });

            // Send request
            ColourBorderDto colourBorderDto = null;
            // Reset before loading so a default flag from an earlier open does not carry over.
            isDefaultBorderModel = false;
            // Without a service connection nothing is requested, the DTO stays null and the error
            // path below runs.
            if (wall?.Connection?.ServiceInstance != null)
            {
                colourBorderDto = await wall?.Connection?.ServiceInstance?.GetRegionsBorderAsync(displayRegionId);
                if (colourBorderDto == null)
                {
                    // A null region border means none is set, so the service default is loaded and
                    // flagged; for example a fresh region shows the default with Apply already
                    // enabled and no edits made.
                    colourBorderDto = await wall?.Connection?.ServiceInstance?.GetDefaultBorderModel(displayRegionId);
                    isDefaultBorderModel = true;
                }
            }

            // failed to get model
            if (colourBorderDto == null)
            {
                // The normal close path runs first, which only acts if the flyout is already open
                // and may show the unsaved-changes prompt; the error notification follows and the
                // method returns without touching the child view-models.
                await this.CloseFlyout(new CloseColouredBorderFlyoutMessage(true) {DisplayWarning = true});
                var notification = new SystemNotificationInfo()
                {
                    HeaderId = "0154",
                    HeaderDefaultText = "Coloured Border Error",
                    BodyId = "0156",
                    BodyDefaultText = "There was an unknown error retrieving the Coloured Border model.",
                    Type = SystemNotificationType.Error
                };
                this.localNotificationService.Show("SystemNotifications", notification);
                return;
            }
            
            // Only the colour options receive the carousel flag; all three children start from the
            // same DTO.
            this.ColourOptionsViewModel.Initialise(colourBorderDto, message.IsCarousel);
            this.FlashOptionsViewModel.Initialise(colourBorderDto);
            this.DimensionOptionsViewModel.Initialise(colourBorderDto);

            // Removing before adding keeps exactly one subscription per child however many times
            // the flyout is opened, so dirty changes are not forwarded once per open.
            this.ColourOptionsViewModel.PropertyChanged -= this.ChildViewModelOnPropertyChanged;
            this.FlashOptionsViewModel.PropertyChanged -= this.ChildViewModelOnPropertyChanged;
            this.DimensionOptionsViewModel.PropertyChanged -= this.ChildViewModelOnPropertyChanged;
            this.ColourOptionsViewModel.PropertyChanged += this.ChildViewModelOnPropertyChanged;
            this.FlashOptionsViewModel.PropertyChanged += this.ChildViewModelOnPropertyChanged;
            this.DimensionOptionsViewModel.PropertyChanged += this.ChildViewModelOnPropertyChanged;

            // The flyout is shown only after the children hold the loaded values.
            FlyoutIsOpen = true;

            // Raised explicitly because the default flag and the children's freshly loaded state
            // may have changed ApplyEnabled without any child event.
            OnPropertyChanged(nameof(ApplyEnabled));
        }

        /// <summary>
        /// Handle property changes from child view model.
        /// </summary>
        private void ChildViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The three nameof expressions all evaluate to "IsDirty", so an IsDirty change from
            // any child raises ApplyEnabled and lets the Apply button re-query its state.
            if (e.PropertyName.Equals(nameof(this.ColourOptionsViewModel.IsDirty)))
            {
                this.OnPropertyChanged(nameof(ApplyEnabled));
            }

            if (e.PropertyName.Equals(nameof(this.FlashOptionsViewModel.IsDirty)))
            {
                this.OnPropertyChanged(nameof(ApplyEnabled));
            }

            if (e.PropertyName.Equals(nameof(this.DimensionOptionsViewModel.IsDirty)))
            {
                this.OnPropertyChanged(nameof(ApplyEnabled));
            }
        }

        /// <summary>
        /// The close flyout.
        /// </summary>
        private async Task CloseFlyout(CloseColouredBorderFlyoutMessage message)
        {
            //return if not open
            if (!FlyoutIsOpen)
            {
                return;
            }

            //return if message is not targeting this flyout
            if (flyoutCloseHelper.MessageNotTargeting(message, displayRegionId))
            {
                return;
            }

            //check for unsaved changes
            if (message.DisplayWarning && ApplyEnabled)
            {
                // Reached only when the message asks for a warning and there is something to
                // apply, either dirty edits or an unsaved default; answering No discards the
                // edits.
                var result = messageBoxWrapper.Show(warningBody, warningHeader, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                if (result == MessageBoxResult.Yes)
                {
                    // Applying happens before wall and region are cleared below, since the apply
                    // request reads both.
                    await this.OnApplyOsdCommand();
                }
            }

            // A messenger close forgets the wall and region, so a later apply needs a fresh open.
            wall = null;
            FlyoutIsOpen = false;
            displayRegionId = Guid.Empty;
        }

        /// <summary>
        /// Close flyout command.
        /// </summary>
        private void CloseCommand()
        {
            // Unlike a messenger close, the close command hides the flyout with no prompt and
            // leaves the wall, region id and dirty flags as they were.
            FlyoutIsOpen = false;
        }

        /// <summary>
        /// The apply flyout changes method.
        /// </summary>
        private async Task OnApplyOsdCommand()
        {
            // remove the default state
            isDefaultBorderModel = false;

            //diable apply button
            processApply = true;
            // Notified now so the button greys out before the request is awaited.
            OnPropertyChanged(nameof(ApplyEnabled));

            // Colours are copied channel by channel from the colour options;
            // UseCarouselDefaultColours is true only for a carousel region whose option is on, and
            // UseEasing is forced false when the flash type is FlashOff, whatever the easing
            // option says.
            var colourBorderDto = new ColourBorderDto
            {
                UseCarouselDefaultColours = isCarousel && this.ColourOptionsViewModel.UseCarouselDefaultsColours,
                BorderColour = new ColourDto()
                {
                    A = this.ColourOptionsViewModel.BorderColor.A,
                    R = this.ColourOptionsViewModel.BorderColor.R,
                    G = this.ColourOptionsViewModel.BorderColor.G,
                    B = this.ColourOptionsViewModel.BorderColor.B
                },
                BorderAltColour = new ColourDto()
                {
                    A = this.ColourOptionsViewModel.BorderAltColor.A,
                    R = this.ColourOptionsViewModel.BorderAltColor.R,
                    G = this.ColourOptionsViewModel.BorderAltColor.G,
                    B = this.ColourOptionsViewModel.BorderAltColor.B
                },
                FlashSpeed = this.FlashOptionsViewModel.FlashType.Key,
                ScaleWithSourceSize = this.FlashOptionsViewModel.Scaling,
                UseEasing = this.FlashOptionsViewModel.FlashType.Key != BorderFlashSpeed.FlashOff && this.FlashOptionsViewModel.Easing,
                TopBorderWidth = this.DimensionOptionsViewModel.TopBorderWidth,
                BottomBorderWidth = this.DimensionOptionsViewModel.BottomBorderWidth,
                RightBorderWidth = this.DimensionOptionsViewModel.RightBorderWidth,
                LeftBorderWidth = this.DimensionOptionsViewModel.LeftBorderWidth,
                DimensionLinked = this.DimensionOptionsViewModel.DimensionLinked
            };

            // Send request
            try
            {
                // Wall and region come from the last open; if a messenger close has cleared wall,
                // this throws and is handled by the catch below like any failed request.
                await wall.Connection.ServiceInstance.RegionsBorderUpdateAsync(displayRegionId, colourBorderDto);
            }
            catch (Exception)
            {
                // On any failure Apply is re-enabled and the dirty flags stay set, so the user can
                // retry; the default flag cleared above is not restored.
                this.processApply = false;
                OnPropertyChanged(nameof(ApplyEnabled));
                return;
            }

            //reset enabled
            this.processApply = false;

            //reset dirty flags
            this.ColourOptionsViewModel.IsDirty = false;
            // Clearing the dirty flags is what turns Apply off after success; no ApplyEnabled
            // notification is raised here, so the button only updates if the children raise
            // IsDirty changes that ChildViewModelOnPropertyChanged forwards.
            this.FlashOptionsViewModel.IsDirty = false;
            this.DimensionOptionsViewModel.IsDirty = false;
        }
    }
}

/*
 * Backs a side panel that edits one display region's on-screen overlay by coordinating three child
 * option view models for position, font and text. Initialise must run once before use: it
 * subscribes to the children's change notifications, registers for open and close messages on the
 * default Messenger, and builds the commands, which stay null until then. An open message closes
 * the other region flyouts, fetches the region's overlay or the server default plus the lists of
 * fonts and variable keys, and loads them into the children. Apply converts the children's local
 * models back to DTOs and sends them to the server. Close may prompt to apply pending edits and
 * then clears the per-region state.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Client.Core.Interface.Services;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.Helpers;
using Client.WallController.Messages;
using Client.WallController.OSD.Model;
using Core.Language.Interface.Language;
using Core.Utility.Interfaces;
using GalaSoft.MvvmLight.Messaging;

namespace Client.WallController.OSD
{
    public class OsdFlyoutViewModel : ViewModelBase
    {
        private readonly IFlyoutCloseHelper flyoutCloseHelper;
        private readonly ILocalNotificationService localNotificationService;
        private readonly IMessageBoxWrapper messageBoxWrapper;
        private readonly IOsdTranslator osdTranslator;
        private readonly ITranslate translate;
        private bool flyoutIsOpen;
        /// <summary>
        /// The region being edited. It is Guid.Empty while closed, and the close helper compares
        /// incoming close messages against it.
        /// </summary>
        private Guid displayRegionId;
        private bool displayCarouselWarning;
        private bool isTextOsd;
        /// <summary>
        /// The wall whose server connection is used for loading and applying; set on open and
        /// nulled on close.
        /// </summary>
        private IWall wall;
        private Guid osdId;
        private string warningHeader;
        private string warningBody;
        /// <summary>
        /// True while an apply request is in flight; it forces ApplyEnabled to false so a second
        /// apply cannot start meanwhile.
        /// </summary>
        private bool processApply;

        /// <summary>
        /// Only stores dependencies; no subscriptions, message registrations or commands are made
        /// here, so Initialise must be called afterwards.
        /// </summary>
        public OsdFlyoutViewModel(IFlyoutCloseHelper flyoutCloseHelper,
            ILocalNotificationService localNotificationService,
            IMessageBoxWrapper messageBoxWrapper,
            IOsdFontOptionViewModel osdFontOptionViewModel,
            IOsdPositionOptionViewModel osdPositionOptionViewModel,
            IOsdTextOptionViewModel osdTextOptionViewModel,
            IOsdTranslator osdTranslator,
            ITranslate translate)
        {
            this.flyoutCloseHelper = flyoutCloseHelper;
            this.localNotificationService = localNotificationService;
            this.messageBoxWrapper = messageBoxWrapper;
            this.osdTranslator = osdTranslator;
            this.translate = translate;
            OsdFontOptionViewModel = osdFontOptionViewModel;
            OsdPositionOptionViewModel = osdPositionOptionViewModel;
            OsdTextOptionViewModel = osdTextOptionViewModel;
            processApply = false;
        }

        /// <summary>
        /// Null until Initialise assigns it.
        /// </summary>
        public RelayCommand ApplyOsdChanges { get; private set; }

        public RelayCommand ClosedOsdFlyoutCommand { get; private set; }

        public IOsdFontOptionViewModel OsdFontOptionViewModel { get; }

        public IOsdPositionOptionViewModel OsdPositionOptionViewModel { get; }

        public IOsdTextOptionViewModel OsdTextOptionViewModel { get; }

        public bool FlyoutIsOpen
        {
            get => flyoutIsOpen;
            set
            {
                flyoutIsOpen = value;
                OnPropertyChanged(nameof(FlyoutIsOpen));
            }
        }

        /// <summary>
        /// Requires non-blank text, no apply running, and at least one child reporting unsaved
        /// edits. Example: text "Hello", processApply false, only font dirty gives true; changing
        /// the text to spaces gives false even with edits. It has no backing field, so the change
        /// handlers below raise its notification by hand.
        /// </summary>
        public bool ApplyEnabled =>
            !string.IsNullOrWhiteSpace(OsdTextOptionViewModel?.OsdText) &&
            !processApply &&
            (OsdPositionOptionViewModel.IsDirty || OsdFontOptionViewModel.IsDirty || OsdTextOptionViewModel.IsDirty);

        public bool DisplayCarouselWarning
        {
            get => displayCarouselWarning;
            set
            {
                // The equality check skips redundant notifications; FlyoutIsOpen has no such check
                // and notifies on every set.
                if (DisplayCarouselWarning == value)
                    return;
                displayCarouselWarning = value;
                OnPropertyChanged(nameof(DisplayCarouselWarning));
            }
        }

        public bool IsTextOsd
        {
            get => isTextOsd;
            set
            {
                if (isTextOsd == value)
                    return;
                isTextOsd = value;
                OnPropertyChanged(nameof(IsTextOsd));
            }
        }

        public void Initialise()
        {
            // Each call adds another set of handlers and registrations with no removal, so a
            // second call would make every change and message be handled twice.
            OsdTextOptionViewModel.PropertyChanged += OsdTextOptionViewModelOnPropertyChanged;
            OsdFontOptionViewModel.PropertyChanged += OsdFontOptionViewModelOnPropertyChanged;
            OsdPositionOptionViewModel.PropertyChanged += OsdPositionOptionViewModelOnPropertyChanged;

            // The async lambdas are passed as Action and so become async void; an exception after
            // the first await surfaces on the captured context rather than reaching the Messenger.
            Messenger.Default.Register<OpenOsdFlyoutMessage>(this, async m => await OpenOsdFlyout(m));
            Messenger.Default.Register<CloseOsdFlyoutMessage>(this, async m => await CloseOsdFlyout(m));

            FlyoutIsOpen = false;

            ApplyOsdChanges = new RelayCommand(async () => await OnApplyOsdCommand());
            ClosedOsdFlyoutCommand = new RelayCommand(CloseCommand);

            // Warning texts are fetched once here and reused by CloseOsdFlyout's prompt.
            warningHeader = translate.Element("Generic", "0031", "Are you sure?");
            warningBody = translate.Element("OsdFlyout", "0053",
                "Would you like to apply unsaved OSD changes?");
        }

        private async Task OpenOsdFlyout(OpenOsdFlyoutMessage message)
        {
            displayRegionId = message.DisplayRegionId;
            wall = message.Wall;
            // The carousel, coloured-border and banner flyouts are told to close, each with
            // DisplayWarning set, the same flag this class checks before prompting on its own
            // close.
            Messenger.Default.Send(new CloseCarouselFlyoutMessage(true) {DisplayWarning = true});
            Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(true) {DisplayWarning = true});
            Messenger.Default.Send(new CloseBannerFlyoutMessage {DisplayWarning = true});

            OsdModelDto osdModelDto = null;
            // The region's own overlay is tried first, and a null result falls back to the server
            // default. Without a connection both calls are skipped and osdModelDto stays null.
            if (wall?.Connection?.ServiceInstance != null)
            {
                osdModelDto = await wall?.Connection?.ServiceInstance?.GetRegionsOnScreenDisplayAsync(displayRegionId);
                if (osdModelDto == null)
                {
                    osdModelDto = await wall?.Connection?.ServiceInstance?.GetDefaultOsdModel();
                }
            }

            // Reached when there is no connection or neither call returned a model. If the flyout
            // is already closed, CloseOsdFlyout returns at its first check; otherwise it runs its
            // usual close path before the error notice is shown.
            if (osdModelDto == null)
            {
                await CloseOsdFlyout(new CloseOsdFlyoutMessage(true) {DisplayWarning = true});
                var systemNotificationInfo = new SystemNotificationInfo
                {
                    HeaderId = "0139",
                    HeaderDefaultText = "OSD Error",
                    BodyId = "0141",
                    BodyDefaultText = "There was an unknown error retrieving the OSD model.",
                    Type = SystemNotificationType.Error
                };
                localNotificationService.Show("SystemNotifications", systemNotificationInfo);
                return;
            }

            // The id and text flag are stored before the settings lookup, so they stay set even
            // when that lookup returns null and the method exits early.
            osdId = osdModelDto.OsdId;
            IsTextOsd = osdModelDto.IsTextBasedOsd;
            var positionModel = osdTranslator.ConvertBackgroundPositionFromDto(osdModelDto.BackgroundPositionDto);
            var fontModel = osdTranslator.ConvertFontSettingFromDto(osdModelDto.FontDto);
            var textModel = osdTranslator.ConvertTextSettingsFromDto(osdModelDto.TextDto);

            // A null settings result returns without loading the children or showing a notice,
            // unlike the null-model case above.
            var osdAvailableSettingsDto = await wall?.Connection?.ServiceInstance?.GetOsdAvailableSettingsLists();
            if (osdAvailableSettingsDto == null)
                return;

            DisplayCarouselWarning = message.IsCarousel;
            OsdPositionOptionViewModel.UpdateOsdPositionModel(positionModel);
            OsdFontOptionViewModel.UpdateOsdFontModel(fontModel, osdAvailableSettingsDto.Fonts.ToList());
            OsdTextOptionViewModel.UpdateOsdTextModel(textModel, osdAvailableSettingsDto.VariableKeys.ToList());
            // Set last, after all three children have been loaded.
            FlyoutIsOpen = true;
        }

        private async Task CloseOsdFlyout(CloseOsdFlyoutMessage message)
        {
            // Ignores messages while closed and those the close helper judges to target a region
            // other than displayRegionId.
            if (!FlyoutIsOpen)
                return;
            if (flyoutCloseHelper.MessageNotTargeting(message, displayRegionId))
                return;
            // Prompts only if the sender asked for a warning and ApplyEnabled holds; answering No
            // discards the edits. A Yes awaits the apply before state is cleared, because apply
            // reads wall, osdId and displayRegionId.
            try
            {
                if (message.DisplayWarning && ApplyEnabled && messageBoxWrapper.Show(warningBody, warningHeader,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    await OnApplyOsdCommand();
                }
            }
            finally
            {
                // Per-region state is reset, leaving osdId and displayRegionId at Guid.Empty until the
                // next open.
                wall = null;
                FlyoutIsOpen = false;
                displayRegionId = Guid.Empty;
                osdId = Guid.Empty;
                DisplayCarouselWarning = false;
            }
        }

        private async Task OnApplyOsdCommand()
        {
            // Notified right away so the apply control disables during the server call.
            processApply = true;
            OnPropertyChanged(nameof(ApplyEnabled));
            var updateRequest = new UpdateOsdRequest
            {
                OsdId = osdId,
                BackgroundPositionDto = osdTranslator.ConvertPositionToDto(OsdPositionOptionViewModel
                    .LocalOsdPositionModel),
                TextDto = osdTranslator.ConvertTextToDto(OsdTextOptionViewModel.LocalOsdTextModel),
                FontDto = osdTranslator.ConverterFontToDto(OsdFontOptionViewModel.LocalOsdFontModel),
                IsTextBasedOsd = IsTextOsd
            };
            // Uses wall without null checks, so this must run while the flyout holds a wall from
            // an open.
            try
            {
                await wall.Connection.ServiceInstance.RegionsOnScreenDisplayUpdateAsync(displayRegionId, updateRequest);
            }
            finally
            {
                processApply = false;
                OnPropertyChanged(nameof(ApplyEnabled));
            }
            // If a child raises PropertyChanged for IsDirty, the handlers below refresh
            // ApplyEnabled again.
            OsdPositionOptionViewModel.IsDirty = false;
            OsdTextOptionViewModel.IsDirty = false;
            OsdFontOptionViewModel.IsDirty = false;
        }

        private void OsdTextOptionViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Text changes matter as well as IsDirty, because ApplyEnabled also needs non-blank
            // text.
            if (e.PropertyName.Equals(nameof(OsdTextOptionViewModel.OsdText)))
            {
                OnPropertyChanged(nameof(ApplyEnabled));
            }

            if (e.PropertyName.Equals(nameof(OsdTextOptionViewModel.IsDirty)))
            {
                OnPropertyChanged(nameof(ApplyEnabled));
            }
        }

        private void OsdPositionOptionViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(OsdPositionOptionViewModel.IsDirty)))
            {
                OnPropertyChanged(nameof(ApplyEnabled));
            }
        }

        private void OsdFontOptionViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(OsdFontOptionViewModel.IsDirty)))
            {
                OnPropertyChanged(nameof(ApplyEnabled));
            }
        }

        /// <summary>
        /// Only hides the flyout: unlike CloseOsdFlyout it neither prompts nor clears wall or the
        /// ids, so those keep their last values.
        /// </summary>
        private void CloseCommand()
        {
            FlyoutIsOpen = false;
        }
    }
}

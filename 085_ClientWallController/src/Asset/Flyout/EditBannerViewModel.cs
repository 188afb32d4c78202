/*
 * Drives the flyout that creates or edits one banner definition on a wall's server. After
 * construction, Initialise must be called. It hands the base class the name, dirty and validity
 * checks, registers Messenger handlers that open and close the flyout, and creates the apply and
 * close commands. Opening closes the other asset flyouts, loads the banner's DTO and the server's
 * banner settings, and pushes them into this model and into the font, size, speed and time child
 * view models. The children report back through PropertyChanged, which this class turns into
 * ApplyEnabled notifications. Applying rebuilds a full DTO from all five models, sends it as an
 * add or an update, and clears every dirty flag.
 */
namespace Client.WallController.Asset.Flyout
{
    using global::Core.Language.Interface.Language;
    using global::Core.Utility.Interfaces;
    using Domain.Enums;
    using ServiceReference;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    using Client.Common.ValidationRules;
    using Client.WallController.ViewModels;
    using global::Core.Utility;
    using Domain.Asset;
    using GalaSoft.MvvmLight.Messaging;

    using Messages;

    using Mvvm.Commands;

    using ServiceReference.WebAPI.WallServer;
    using MediaLocation = Client.ServiceReference.WebAPI.WallServer.MediaLocation;

    /// <summary>
    /// The view model of the flyout used to create and edit banners.
    /// </summary>
    public class EditBannerViewModel : AssetFlyoutBaseViewModel
    {
        private readonly IMessageBoxWrapper messageBoxWrapper;

        private readonly ITranslate translate;

        /// <summary>
        /// Checks RSS URLs. Its HasErrors is read both after each RssUrl change and in
        /// ComponentValid.
        /// </summary>
        private readonly IUrlValidation validation;

        /// <summary>
        /// Maps a lower-cased font name to the server's ScalarPtToPx factor. It is rebuilt on every
        /// open and read again when the font changes. Dictionary.Add throws if two server fonts
        /// differ only in letter case.
        /// </summary>
        private readonly Dictionary<string, double> fontScalars = new Dictionary<string, double>();

        private string warningHeader;

        private string warningBody;

        private bool flyoutIsOpen;

        /// <summary>
        /// Wall whose server connection serves the current flyout session. It is set on open and
        /// cleared on close, and both applying and the name-uniqueness check read it.
        /// </summary>
        private IWall wall;

        /// <summary>
        /// Id taken from the loaded DTO. The name check ignores the definition that carries this
        /// id.
        /// </summary>
        private Guid bannerDefinitionId;

        private string textField;

        private string rssUrl;

        private string rssDelimiter;

        private string rssSeparator;

        private bool isRssStream;

        private bool isRssBrief;

        /// <summary>
        /// Cached result of the last URL validation, refreshed only in the RssUrl setter.
        /// </summary>
        private bool rssValidationError;

        public EditBannerViewModel(
            IBannerFontViewModel bannerFontViewModel,
            IBannerSizeViewModel bannerSizeViewModel,
            IBannerSpeedViewModel bannerSpeedViewModel,
            IMessageBoxWrapper messageBoxWrapper,
            ITimeNumberBoxViewModel timeNumberViewModel,
            ITranslate translate,
            IUrlValidation validation)
            : base("Banner", translate)
        {
            // These subscriptions last for the lifetime of this view model, and each handler
            // reacts only to selected property names.
            bannerSpeedViewModel.PropertyChanged += this.BannerSpeedViewModelOnPropertyChanged;
            bannerFontViewModel.PropertyChanged += this.BannerFontViewModelOnPropertyChanged;
            bannerSizeViewModel.PropertyChanged += this.BannerSizeViewModelOnPropertyChanged;
            timeNumberViewModel.PropertyChanged += this.TimeNumberViewModelOnPropertyChanged;

            this.BannerFontViewModel = bannerFontViewModel;
            this.BannerSizeViewModel = bannerSizeViewModel;
            this.BannerSpeedViewModel = bannerSpeedViewModel;
            this.TimeNumberViewModel = timeNumberViewModel;
            this.messageBoxWrapper = messageBoxWrapper;
            this.translate = translate;
            this.validation = validation;

            // Reset state.
            this.rssValidationError = false;
            // rssUrl starts empty rather than null, while textField, rssDelimiter and rssSeparator
            // start null.
            this.rssUrl = string.Empty;
            this.isRssStream = false;
        }

        /// <inheritdoc />
        public IBannerFontViewModel BannerFontViewModel { get; }

        /// <inheritdoc />
        public IBannerSizeViewModel BannerSizeViewModel { get; }

        /// <inheritdoc />
        public IBannerSpeedViewModel BannerSpeedViewModel { get; }

        /// <inheritdoc />
        public ITimeNumberBoxViewModel TimeNumberViewModel { get; }

        /// <summary>
        /// Gets the display required.
        /// </summary>
        public bool DisplayRequired
        {
            get
            {
                // True when the input for the active mode is empty. For example, RSS mode with an
                // empty URL shows the hint even if TextField holds text.
                return this.IsRssStream
                    ? this.RssUrl.IsNullOrEmpty()
                    : this.TextField.IsNullOrEmpty();
            }
        }

        /// <summary>
        /// The url validation message to be displayed.
        /// </summary>
        public bool DisplayRssValidationError
        {
            get
            {
                // The URL error appears only once there is a URL to check, so an empty URL shows
                // the required hint instead.
                return this.IsRssStream && !this.RssUrl.IsNullOrEmpty() && this.rssValidationError;
            }
        }

        /// <inheritdoc />
        public bool FlyoutIsOpen
        {
            get
            {
                return this.flyoutIsOpen;
            }

            set
            {
                // There is no equality guard. Every assignment notifies, and every assignment of
                // false sends CloseCarouselFlyoutMessage, even when the flyout was already closed.
                this.flyoutIsOpen = value;

                if (!this.flyoutIsOpen)
                {
                    Messenger.Default.Send(new CloseCarouselFlyoutMessage(true));
                }

                this.OnPropertyChanged();
            }
        }

        /// <summary>
        /// The is rss stream.
        /// </summary>
        public bool IsRssStream
        {
            get
            {
                return this.isRssStream;
            }

            set
            {
                if (this.isRssStream == value)
                {
                    return;
                }

                this.isRssStream = value;
                this.IsDirty = true;

                this.OnPropertyChanged();
                // ApplyEnabled, DisplayRequired and DisplayRssValidationError all depend on the
                // mode, so each is re-announced here.
                this.OnPropertyChanged("ApplyEnabled");
                this.OnPropertyChanged("DisplayRequired");
                this.OnPropertyChanged("DisplayRssValidationError");
            }
        }

        /// <summary>
        /// The rss url.
        /// </summary>
        public string RssUrl
        {
            get
            {
                return this.rssUrl;
            }

            set
            {
                if (this.rssUrl == value)
                {
                    return;
                }

                this.rssUrl = value;
                this.IsDirty = true;

                // Check if the url is valid.
                this.validation.Validate(value, "RssUrl", SourceDefinitionType.Rss);

                // The validator runs for every URL change, even outside RSS mode.
                // DisplayRssValidationError and ComponentValid decide whether the result matters.
                this.rssValidationError = this.validation.HasErrors;

                this.OnPropertyChanged();
                this.OnPropertyChanged("ApplyEnabled");
                this.OnPropertyChanged("DisplayRequired");
                this.OnPropertyChanged("DisplayRssValidationError");
            }
        }

        /// <summary>
        /// The rss delimiter.
        /// </summary>
        public string RssDelimiter
        {
            get
            {
                return this.rssDelimiter;
            }

            set
            {
                if (this.rssDelimiter == value)
                {
                    return;
                }

                this.rssDelimiter = value;
                this.IsDirty = true;

                this.OnPropertyChanged();
                this.OnPropertyChanged("ApplyEnabled");
            }
        }

        /// <summary>
        /// The rss separator.
        /// </summary>
        public string RssSeparator
        {
            get
            {
                return this.rssSeparator;
            }

            set
            {
                if (this.rssSeparator == value)
                {
                    return;
                }

                this.rssSeparator = value;
                this.IsDirty = true;

                this.OnPropertyChanged();
                this.OnPropertyChanged("ApplyEnabled");
            }
        }

        /// <summary>
        /// The is rss brief.
        /// </summary>
        public bool IsRssBrief
        {
            get
            {
                return this.isRssBrief;
            }

            set
            {
                if (this.isRssBrief == value)
                {
                    return;
                }

                this.isRssBrief = value;
                this.IsDirty = true;

                this.OnPropertyChanged();
                this.OnPropertyChanged("ApplyEnabled");
            }
        }

        /// <inheritdoc />
        public string TextField
        {
            get
            {
                return this.textField;
            }

            set
            {
                if (this.textField == value)
                {
                    return;
                }

                this.textField = value;
                this.IsDirty = true;

                this.OnPropertyChanged();
                this.OnPropertyChanged("ApplyEnabled");
                this.OnPropertyChanged("DisplayRequired");
            }
        }

        /// <summary>
        /// The initialise.
        /// </summary>
        public void Initialise()
        {
            // The three callbacks go to the base class. They read this.wall and the child models,
            // so they are meaningful only while a banner is loaded.
            this.Initialise(
                this.IsAssetNameUnique,
                this.IsAnyDirty,
                this.ComponentValid);

            // The async lambdas become async void actions, so Send returns once the handler first
            // awaits, before opening or closing has finished.
            Messenger.Default.Register<EditBannerEventArgs>(
                this,
                async (eventArgs) => { await this.OpenEditBannerFlyoutAsync(eventArgs); });

            Messenger.Default.Register<CloseBannerFlyoutMessage>(
                this,
                async (message) => { await this.CloseBannerFlyout(message); });

            this.ApplyChanges = new RelayCommand(async () => { await this.OnApplyBannerCommandAsync(); });

            this.CloseFlyout = new RelayCommand(this.OnCloseFlyoutCommand);

            // The confirmation texts are read once here. CloseBannerFlyout shows them, so
            // Initialise must run before any close message arrives.
            this.warningHeader = this.translate.Element("Generic", "0031", "Are you sure?");
            this.warningBody = this.translate.Element("AssetFlyout", "0008", "Would you like to apply unsaved Banner changes?");
        }

        private void OnCloseFlyoutCommand()
        {
            this.FlyoutIsOpen = false;
        }

        private async Task OpenEditBannerFlyoutAsync(EditBannerEventArgs bannerEventArgs)
        {
            // Other asset flyouts are asked to close with DisplayWarning set. This is the same
            // flag that makes CloseBannerFlyout offer to apply pending changes.
            Messenger.Default.Send(new CloseOsdFlyoutMessage(true)
                                           {
                                               DisplayWarning = true
                                           });

            Messenger.Default.Send(new CloseColouredBorderFlyoutMessage(true)
            {
                DisplayWarning = true
            });

            Messenger.Default.Send(new CloseCarouselFlyoutMessage(true)
                                           {
                                               DisplayWarning = true
                                           });

            this.wall = bannerEventArgs.Wall;
            this.IsEdit = bannerEventArgs.IsEditMode;

            // Get the banner details.
            var serviceProxy = this.wall.Connection.ServiceInstance;
            // With no service instance, the method returns after wall and IsEdit have already been
            // replaced, and the flyout stays as it was.
            if (serviceProxy == null)
            {
                return;
            }

            BannerDefinitionEditDto model;
            // Guid.Empty asks the server for a blank template for a new banner; any other id loads
            // that existing definition.
            if (bannerEventArgs.DefinitionId == Guid.Empty)
            {
                model = await serviceProxy.GetBlankEditBannerDefinitionsAsync();
            }
            else
            {
                model = await serviceProxy.GetEditBannerDefinitionsAsync(bannerEventArgs.DefinitionId);
            }

            var availableSettings = await serviceProxy.GetBannerAvailableSettingsAsync();

            // The dictionary is cleared before filling because the same instance serves successive
            // banners, possibly from different walls.
            this.fontScalars.Clear();
            foreach (var fontInformationDto in availableSettings.FontInformationDtos)
            {
                this.fontScalars.Add(fontInformationDto.FontName.ToLower(), fontInformationDto.ScalarPtToPx);
            }

            this.IsGlobalMedia = model.MediaLocation == MediaLocation.Global;

            // Display the Banner details.
            this.AssetName = model.Name;

            // This is the Banner that was given through
            this.bannerDefinitionId = model.BannerDefinitionId;
            // These assignments go through the public setters, so each may mark the model dirty,
            // and setting RssUrl re-runs URL validation. IsDirty is cleared again further down.
            this.IsRssStream = model.IsRssStream;
            this.RssUrl = model.RssUrl;
            this.RssDelimiter = model.RssDelimiter;
            this.RssSeparator = model.RssSeparator;
            this.IsRssBrief = model.IsRssBrief;
            this.TextField = model.TextField;

            // Reseting the number view model adds the total minutes in the RSS tab.
            this.TimeNumberViewModel.ResetControl(TimeSpan.FromMinutes(model.RssRefreshTimeInMinutes));

            // Each child reloads from the same DTO. The speed model clears its own IsDirty at the
            // end of its reset.
            this.BannerSpeedViewModel.ResetControl(model);
            // This must run before the scalar lookup below, which reads the font name that this
            // call selects.
            this.BannerFontViewModel.ResetControl(model, availableSettings.FontInformationDtos.Select(x => x.FontName).ToList());

            // A font missing from fontScalars falls back to Dpi / 72, the pixels per point at the
            // server's DPI. For example, 96 DPI gives 96 / 72 ≈ 1.333.
            var fontScalar = this.fontScalars.TryGetValue(this.BannerFontViewModel.FontName.ToLower(), out double value)
                                 ? value
                                 : availableSettings.Dpi / 72d;

            // IsLiveRegion from the event arguments is passed on only to the size model.
            this.BannerSizeViewModel.ResetControl(model, fontScalar, bannerEventArgs.IsLiveRegion);

            // Open the Flyout.
            this.FlyoutIsOpen = true;
            // IsDirty is cleared after every setter above has run and after the flyout is opened,
            // so a just-loaded banner has no pending edits.
            this.IsDirty = false;

            // Set the name is valid to true, to prevent "This field is required" error message viewing straight after saving.
            this.AssetNameValid = true;
        }

        private async Task CloseBannerFlyout(CloseBannerFlyoutMessage message)
        {
            // A close message for an already closed flyout is ignored, so other flyouts can send
            // one whenever they open.
            if (!this.FlyoutIsOpen)
            {
                return;
            }

            // The && chain short-circuits, so the dialog appears only when the message asks for a
            // warning and ApplyEnabled is true. Only Yes applies; any other answer still closes
            // without saving.
            if (message.DisplayWarning &&
                this.ApplyEnabled &&
                this.messageBoxWrapper.Show(
                    this.warningBody, 
                    this.warningHeader, 
                    MessageBoxButton.YesNo, 
                    MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
            {
                // This is awaited before this.wall is cleared, because applying takes its service
                // proxy from the wall.
                await this.OnApplyBannerCommandAsync();
            }
            
            this.wall = null;
            this.FlyoutIsOpen = false;
        }

        private async Task OnApplyBannerCommandAsync()
        {
            // In text mode the RSS fields are replaced by fixed values (empty URL, refresh of 10
            // minutes, delimiter "●", separator "-", brief off). In RSS mode TextField is sent
            // empty, so only the active mode's input is stored. The speed keys are read through
            // .Key, so BlinkSpeed and ScrollSpeed must be non-null here.
            var data = new NewBannerDefinitionRequest
                           {
                               EditModel = new BannerDefinitionEditDto
                                               {
                                                   Name = this.AssetName,
                                                   BannerDefinitionId = this.bannerDefinitionId,
                                                   MediaLocation = this.IsGlobalMedia ? MediaLocation.Global : MediaLocation.SubmeterSpecific,
                                                   IsRssStream = this.IsRssStream,
                                                   RssUrl = this.IsRssStream ? this.RssUrl : string.Empty,
                                                   TextField = this.IsRssStream ? string.Empty : this.TextField,
                                                   RssRefreshTimeInMinutes = this.isRssStream ? this.TimeNumberViewModel.GetTimeInTotalMinutes() : 10,
                                                   RssDelimiter = this.IsRssStream ? this.RssDelimiter : "●",
                                                   RssSeparator = this.IsRssStream ? this.RssSeparator : "-",
                                                   IsRssBrief = this.IsRssStream && this.IsRssBrief,
                                                   FontName = this.BannerFontViewModel.FontName,
                                                   IsBackgroundTransparent = this.BannerFontViewModel.IsBackgroundTransparent,
                                                   FontColour = new ColourDto
                                                                    {
                                                                        A = this.BannerFontViewModel.FontColour.A,
                                                                        R = this.BannerFontViewModel.FontColour.R,
                                                                        G = this.BannerFontViewModel.FontColour.G,
                                                                        B = this.BannerFontViewModel.FontColour.B
                                                                    },
                                                   BackgroundColour = new ColourDto
                                                                          {
                                                                              A = this.BannerFontViewModel.BackgroundColour.A,
                                                                              R = this.BannerFontViewModel.BackgroundColour.R,
                                                                              G = this.BannerFontViewModel.BackgroundColour.G,
                                                                              B = this.BannerFontViewModel.BackgroundColour.B
                                                                          },
                                                   DefaultWidth = this.BannerSizeViewModel.DefaultWidth,
                                                   FontSize = this.BannerSizeViewModel.FontSize,
                                                   Margin = this.BannerSizeViewModel.Margin,
                                                   FlashSpeed = this.BannerSpeedViewModel.BlinkSpeed.Key,
                                                   ScrollSpeed = this.BannerSpeedViewModel.ScrollSpeed.Key,
                                                   IsDirectionRight = this.BannerSpeedViewModel.IsDirectionRight,
                                                   TextAlignment = this.BannerSpeedViewModel.TextAlignment
                                               }
                           };

            // The request is built before this check. With no wall or connection, nothing is sent
            // and all dirty flags stay set.
            var serviceProxy = this.wall?.Connection?.ServiceInstance;
            if (serviceProxy == null)
            {
                return;
            }

            // A new banner is sent as the whole request to AddBannerDefinitionAsync; an existing
            // one sends only its EditModel to UpdateBannerDefinitionsAsync.
            if (!this.IsEdit)
            {
                await serviceProxy.AddBannerDefinitionAsync(data);

                // After applying a new source, the flyout will reopen in edit mode.
                this.IsEdit = true;
                // Both branches clear all five dirty flags once the server call has completed, so
                // ApplyEnabled can drop after a save.
                this.IsDirty = false;

                this.BannerSpeedViewModel.IsDirty = false;
                this.BannerFontViewModel.IsDirty = false;
                this.BannerSizeViewModel.IsDirty = false;
                this.TimeNumberViewModel.IsDirty = false;
                return;
            }

            await serviceProxy.UpdateBannerDefinitionsAsync(data.EditModel);

            this.IsDirty = false;
            this.BannerSpeedViewModel.IsDirty = false;
            this.BannerFontViewModel.IsDirty = false;
            this.BannerSizeViewModel.IsDirty = false;
            this.TimeNumberViewModel.IsDirty = false;
        }

        private bool IsAssetNameUnique(string name)
        {
            // Names are compared with string ==, which is case-sensitive. For example, "News"
            // clashes with another banner's "News" but not with "news", and the edited banner's
            // own entry is skipped by its id. This requires this.wall to be set.
            return !this.wall.BannerDefinitions.Any(x => x.Name == name && x.BannerId != this.bannerDefinitionId);
        }

        private bool IsAnyDirty()
        {
            // Only the four child models are consulted here; this model's own IsDirty is not part
            // of the result.
            return this.BannerSpeedViewModel.IsDirty
                   || this.BannerFontViewModel.IsDirty
                   || this.BannerSizeViewModel.IsDirty
                   || this.TimeNumberViewModel.IsDirty;
        }

        private void BannerSpeedViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsDirty"))
            {
                // ApplyEnabled depends on the children's dirty state, so each change of a child's
                // IsDirty is forwarded as an ApplyEnabled notification.
                this.OnPropertyChanged("ApplyEnabled");
            }
        }

        private void BannerFontViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsDirty"))
            {
                this.OnPropertyChanged("ApplyEnabled");
            }
            else if (e.PropertyName.Equals("FontName")
                     && this.fontScalars.TryGetValue(this.BannerFontViewModel.FontName.ToLower(), out double value))
            {
                // A font change rescales sizes only when the font is in fontScalars. Unlike
                // opening, there is no Dpi / 72 fallback, so an unknown font keeps the previous
                // scalar.
                this.BannerSizeViewModel.FontScalarUpdated(value);
            }
        }

        private void BannerSizeViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsDirty"))
            {
                this.OnPropertyChanged("ApplyEnabled");
            }
        }

        private void TimeNumberViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Hours and Minutes count too, because ComponentValid rejects a total of zero minutes,
            // so editing the time can change ApplyEnabled without any dirty change.
            if (e.PropertyName.Equals("IsDirty") || e.PropertyName.Equals("Minutes") || e.PropertyName.Equals("Hours"))
            {
                this.OnPropertyChanged("ApplyEnabled");
            }
        }

        private bool ComponentValid()
        {
            if (!this.IsRssStream)
            {
                // Text mode needs non-whitespace text. This is stricter than DisplayRequired, so
                // text made only of spaces hides the hint yet stays invalid.
                return !string.IsNullOrWhiteSpace(this.TextField);
            }

            // RSS mode needs a non-blank URL, no current validation errors and a non-zero refresh
            // time. For example, a valid URL with 0 hours 0 minutes is rejected.
            return !string.IsNullOrWhiteSpace(this.RssUrl) && this.validation.HasErrors == false
                   && this.TimeNumberViewModel.GetTimeInTotalMinutes() != 0;
        }
    }
}

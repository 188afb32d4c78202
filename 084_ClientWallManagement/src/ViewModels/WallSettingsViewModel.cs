/*
 * Backs the wall settings form for the wall being edited. Each editable field reads and writes the
 * IDesignModeWall taken from the editor context, and that wall's change events are re-raised under
 * this view model's own property names so bindings stay current. Initialise must run before most
 * properties are read, because they use designModeWall directly. It subscribes to the context and
 * the wall, builds a web API client for the wall's server to fetch layouts, and works out the
 * screen warnings. Saving is allowed only when the wall is dirty, validation passes and the
 * startup-layout choice is complete. Cleanup removes the event handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Client.Common.Model;
using Client.Core.Interface.Services;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallManagement.Enums;
using Client.WallManagement.Models;
using Core.Language.Interface.Language;
using Shared.Data.Enums;
using Shared.WallIcons.Models;

namespace Client.WallManagement.ViewModels
{
    internal sealed class WallSettingsViewModel : ValidatingViewModelBase, IWallSettingsViewModel
    {
        private readonly ITranslate translate;
        private ILocalNotificationService localNotificationService;
        private IEditorContext editorContext;
        private IDesignModeWall designModeWall;
        private string displaySettingWarning;
        private string noValidScreensWarning;
        /// <summary>
        /// Created in Initialise from the server name and the saved wall's port, and used only by
        /// RefreshLayoutsAsync.
        /// </summary>
        private IWallServerWebAPIClient wallServerWebAPIClient;
        private List<LayoutInformationDto> availableLayouts;
        /// <summary>
        /// Kept only in this view model. Only its LayoutId is written to the wall, through
        /// SpecifiedLayoutId.
        /// </summary>
        private LayoutInformationDto selectedLayout;
        /// <summary>
        /// Used only for the equality check in the SelectedLayoutOnStartupOption setter. The getter
        /// derives the option from OpenLayoutOnStartup instead.
        /// </summary>
        private LayoutOnStartupOption selectedLayoutOnStartupOption;

        public WallSettingsViewModel(ITranslate translate, ILocalNotificationService localNotificationService)
        {
            this.translate = translate;
            this.localNotificationService = localNotificationService;
            CancelCommand = new RelayCommand(OnCancelCommand);
            // The can-execute check reads designModeWall without a null check, so it relies on
            // Initialise having set the wall. It also has to be re-raised by hand whenever
            // IsDirty, the startup option or the layout list changes.
            SaveChangesCommand = new RelayCommand(async () => await OnSaveChangesCommandAsync(),
                                  () => designModeWall.IsDirty && !HasErrors && IsLayoutLoadValid());

            TranslatedWallColours = new List<TranslatedWallColour>();
            RefreshLayoutsCommand = new RelayCommand(async () => await OnRefreshLayoutsCommandAsync());

            // The translation key is the colour name lowercased with its spaces removed, and the
            // raw name is the fallback text. For example, a colour named "Light Grey" is looked up
            // as "lightgrey".
            foreach (var wallColor in WallColors.Colors)
            {
                TranslatedWallColours.Add(new TranslatedWallColour(
                    translate.Element(
                        "ColourAccents",
                        wallColor.Name.ToLower().Replace(" ", string.Empty),
                        wallColor.Name),
                    wallColor));
            }

            // Builds one option for every LayoutOnStartup value. The enum name is both the
            // translation key and the default text.
            var startupOptions = Enum.GetValues(typeof(LayoutOnStartup)).Cast<LayoutOnStartup>();
            LayoutOnStartupOptions = startupOptions
                .Select(l => new LayoutOnStartupOption(l, translate.Element("LayoutOnStartup", l.ToString(), l.ToString()))).ToList();
        }

        public RelayCommand CancelCommand { get; }
        public RelayCommand SaveChangesCommand { get; }

        public RelayCommand RefreshLayoutsCommand { get; }

        public bool InCreateMode => designModeWall.WallEditMode == WallEditMode.Create;

        public bool InPartialEditMode => designModeWall.WallEditMode == WallEditMode.PartialEdit;

        /// <summary>
        /// Like the other pass-through setters, this one skips equal values and raises no
        /// notification itself. The notification comes back through DesignModeWallOnPropertyChanged
        /// when the wall raises its own event.
        /// </summary>
        public bool AutoStart
        {
            get => designModeWall.AutoStart;
            set
            {
                if (designModeWall.AutoStart == value)
                {
                    return;
                }

                designModeWall.AutoStart = value;
            }
        }

        public ushort CollaborationPort
        {
            get => designModeWall.CollaborationPort;
            set
            {
                if (designModeWall.CollaborationPort == value)
                {
                    return;
                }

                designModeWall.CollaborationPort = value;
            }
        }

        public TranslatedWallColour TranslatedWallColour
        {
            get => designModeWall.WallColor;
            set
            {
                if (Equals(designModeWall.WallColor, value))
                {
                    return;
                }

                designModeWall.WallColor = value;
            }
        }

        public List<LayoutOnStartupOption> LayoutOnStartupOptions { get; }

        public List<TranslatedWallColour> TranslatedWallColours { get; }

        public WallIcon WallIcon
        {
            get => designModeWall.WallIcon;
            set
            {
                if (Equals(designModeWall.WallIcon, value))
                {
                    return;
                }

                designModeWall.WallIcon = value;
            }
        }

        public ushort WallPort
        {
            get => designModeWall.WallPort;
            set
            {
                if (designModeWall.WallPort == value)
                {
                    return;
                }

                designModeWall.WallPort = value;
            }
        }

        /// <summary>
        /// The attributes are checked by Validate, which the setter calls after each real change.
        /// </summary>
        [Required]
        [ValidFilename]
        public string WallName
        {
            // A stored name of exactly "Blueprint" is shown as its translated default, and any
            // other name is shown unchanged. The setter compares against the raw stored name, not
            // this displayed text.
            get => designModeWall.WallName == "Blueprint" ? translate.Element("WallNameDefault", "Blueprint", designModeWall.WallName) : designModeWall.WallName;
            set
            {
                if (designModeWall.WallName == value)
                {
                    return;
                }

                designModeWall.WallName = value;
                Validate();
            }
        }

        public bool PowerOnAtStartup
        {
            get => designModeWall.PowerOnAtStartup;
            set
            {
                if (designModeWall.PowerOnAtStartup == value)
                {
                    return;
                }

                designModeWall.PowerOnAtStartup = value;
            }
        }

        public bool PowerOffAtShutdown
        {
            get => designModeWall.PowerOffAtShutdown;
            set
            {
                if (designModeWall.PowerOffAtShutdown == value)
                {
                    return;
                }

                designModeWall.PowerOffAtShutdown = value;
            }
        }

        public LayoutOnStartupOption SelectedLayoutOnStartupOption
        {
            // First throws if nothing matches. Because the list holds an option for every enum
            // value, any defined OpenLayoutOnStartup value finds its option.
            get => LayoutOnStartupOptions.First(l => l.LayoutOnStartup == OpenLayoutOnStartup);
            set
            {
                if (selectedLayoutOnStartupOption == value)
                {
                    return;
                }

                selectedLayoutOnStartupOption = value;
                // Goes through OpenLayoutOnStartup so that choosing Specified starts a layout
                // fetch, and leaving it clears the selected layout.
                OpenLayoutOnStartup = value.LayoutOnStartup;

                OnPropertyChanged(nameof(SelectedLayoutOnStartupOption));
                OnPropertyChanged(nameof(OpenLayoutOnStartup));
                // IsLayoutLoadValid depends on this choice, so the save button's state must be
                // rechecked.
                SaveChangesCommand.RaiseCanExecuteChangedEvent();
            }
        }

        public LayoutOnStartup OpenLayoutOnStartup
        {
            get => designModeWall.OpenLayoutOnStartup;
            set
            {
                if (designModeWall.OpenLayoutOnStartup == value)
                {
                    return;
                }

                designModeWall.OpenLayoutOnStartup = value;
                // The fetch for Specified is started without being awaited. It passes false, so a
                // failed fetch is ignored silently instead of showing a notification.
                if (value == LayoutOnStartup.Specified)
                {
                    _ = Task.Run(async () =>
                    {
                        await RefreshLayoutsAsync(false);
                    });

                }
                else
                {
                    // Clearing the selection also sets SpecifiedLayoutId to Guid.Empty through the
                    // SelectedLayout setter.
                    SelectedLayout = null;
                }

                OnPropertyChanged(nameof(SpecifiedLayoutSelected));
                SaveChangesCommand.RaiseCanExecuteChangedEvent();
            }
        }

        /// <summary>
        /// Set both directly and through SelectedLayout. Its change notification is raised by the
        /// SelectedLayout setter and by the wall's own event.
        /// </summary>
        public Guid SpecifiedLayoutId
        {
            get => designModeWall.SpecifiedLayoutId;
            set
            {
                if (designModeWall.SpecifiedLayoutId == value)
                {
                    return;
                }

                designModeWall.SpecifiedLayoutId = value;
            }
        }

        public bool SpecifiedLayoutSelected => OpenLayoutOnStartup == LayoutOnStartup.Specified;

        public List<LayoutInformationDto> AvailableLayouts
        {
            get => availableLayouts;
            // The equality check compares references, so every successful fetch counts as a
            // change.
            private set
            {
                if (availableLayouts == value)
                {
                    return;
                }

                availableLayouts = value;
                // Restores the selection to the layout whose id is already stored on the wall, so
                // a saved choice shows again after a fetch. If no fetched layout matches,
                // SelectedLayout keeps its current value.
                var selected = availableLayouts.FirstOrDefault(l => l.LayoutId == SpecifiedLayoutId);
                if (selected != null)
                {
                    SelectedLayout = selected;
                }
                OnPropertyChanged(nameof(AvailableLayouts));
                OnPropertyChanged(nameof(SelectedLayout));
                // Rechecks saving because a restored selection can satisfy IsLayoutLoadValid.
                SaveChangesCommand.RaiseCanExecuteChangedEvent();
            }
        }

        public LayoutInformationDto SelectedLayout
        {
            get => selectedLayout;

            set
            {
                if (selectedLayout == value)
                {
                    return;
                }

                selectedLayout = value;
                // A null selection stores Guid.Empty on the wall.
                SpecifiedLayoutId = value?.LayoutId ?? Guid.Empty;
                OnPropertyChanged(nameof(SelectedLayout));
                OnPropertyChanged(nameof(SpecifiedLayoutId));
                
            }
        }

        public bool ShowInWebUi
        {
            get => designModeWall.ShowInWebUi;
            set
            {
                if (designModeWall.ShowInWebUi == value)
                {
                    return;
                }

                designModeWall.ShowInWebUi = value;
                OnPropertyChanged(nameof(ShowInWebUi));
            }
        }

        /// <summary>
        /// Returns false when no context is set or the context reports no value.
        /// </summary>
        public bool DisplayScreenControls => editorContext?.DisplayScreenControlsForEditableWall ?? false;

        /// <summary>
        /// Returns false when there is no context, no design wall, or no reported power-state
        /// support.
        /// </summary>
        public bool EnableScreenControls => editorContext?.DesignModeWall?.DoesScreensSupportPowerState ?? false;

        public string DisplaySettingWarning
        {
            get => displaySettingWarning;
            // Raises the change on every assignment, even when the value is the same.
            set
            {
                displaySettingWarning = value;
                OnPropertyChanged(nameof(DisplaySettingWarning));
            }
        }

        public string NoValidScreensWarning
        {
            get => noValidScreensWarning;
            set
            {
                noValidScreensWarning = value;
                OnPropertyChanged(nameof(NoValidScreensWarning));
            }
        }

        public void Initialise(IEditorContext editorContext)
        {
            this.editorContext = editorContext;

            // The context subscription is made before the wall check, so it is already in place if
            // the check throws.
            this.editorContext.PropertyChanged += EditorContextOnPropertyChanged;

            // Throws InvalidOperationException when the context has no design wall. The form can
            // only be initialised while a wall is being edited.
            designModeWall = editorContext.DesignModeWall ?? throw new InvalidOperationException("WallSettingsViewModel should not be initialised without a DesignModeWall set");
            designModeWall.PropertyChanged += DesignModeWallOnPropertyChanged;

            // Uses the current user's default credentials and an 11-second timeout for all layout
            // requests.
            var httpClient = new HttpClient(
                new HttpClientHandler()
                {
                    UseDefaultCredentials = true,
                })
            {
                Timeout = TimeSpan.FromSeconds(11)
            };
            var wallServerUrl = $"http://{editorContext.ServerName}:{designModeWall.Wall.WallPort}";
            wallServerWebAPIClient = new WallServerWebAPIClient(wallServerUrl, httpClient);

            // If the wall already opens a specified layout, the list is fetched now so the stored
            // layout can be selected. Errors are ignored silently.
            if (OpenLayoutOnStartup == LayoutOnStartup.Specified)
            {
                _ = Task.Run(async () =>
                {
                    await RefreshLayoutsAsync(false);
                });
            }

            // A wall with screens is checked against its own screen information. Otherwise the
            // drawn area is checked against the server's display topology.
            if (designModeWall.Wall.WallScreens.Any())
            {
                UpdateScreenControlWarningBasedOnWallInfo();
            }
            else
            {
                UpdateScreenControlWarningBasedOnSelectedArea();
            }

            OnPropertyChanged(nameof(EnableScreenControls));
        }

        /// <summary>
        /// Forwards the context flag for screen controls, and moves the wall subscription when the
        /// edited wall is replaced.
        /// </summary>
        private void EditorContextOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IEditorContext.DisplayScreenControlsForEditableWall))
            {
                OnPropertyChanged(nameof(DisplayScreenControls));
            }
            if (e.PropertyName == nameof(IEditorContext.DesignModeWall))
            {
                if (designModeWall != null)
                {
                    designModeWall.PropertyChanged -= DesignModeWallOnPropertyChanged;
                }
                // When the new value is null, designModeWall becomes null with no subscription,
                // and properties that read it cannot be used until another wall is set.
                designModeWall = editorContext.DesignModeWall;
                if (designModeWall != null)
                {
                    // Raises every bound property for the new wall before subscribing to its
                    // events.
                    RefreshView();
                    designModeWall.PropertyChanged += DesignModeWallOnPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Removes the handlers but keeps the field references.
        /// </summary>
        public void Cleanup()
        {
            editorContext.PropertyChanged -= EditorContextOnPropertyChanged;
            if (designModeWall != null)
            {
                designModeWall.PropertyChanged -= DesignModeWallOnPropertyChanged;
            }
        }

        private void OnCancelCommand()
        {
            editorContext.CancelEditingWall();
            // Detaches right after cancelling, so later changes to the context or wall no longer
            // reach this view model.
            Cleanup();
        }


        private async Task OnRefreshLayoutsCommandAsync()
        {
            await RefreshLayoutsAsync(true);
        }

        /// <summary>
        /// On success, AvailableLayouts is replaced and a matching stored layout is reselected. On
        /// any exception, the list stays as it was. A notification is shown only when
        /// showNotificationOnError is true, which is the case for the refresh command.
        /// </summary>
        private async Task RefreshLayoutsAsync(bool showNotificationOnError)
        {
            try
            {
                AvailableLayouts = await wallServerWebAPIClient.ApiV1LayoutsGetAsync();
            }
            catch (Exception)
            {
                if (!showNotificationOnError)
                {
                    return;
                }

                var notification = new SystemNotificationInfo
                {
                    HeaderId = "0130",
                    BodyId = "0146",
                    HeaderDefaultText = "Connection Error",
                    BodyDefaultText = "Unable to fetch layouts for the wall.",
                    Type = SystemNotificationType.Error
                };
                localNotificationService.Show("SystemNotifications", notification);
            }
        }

        private async Task OnSaveChangesCommandAsync()
        {
            await editorContext.SaveChangesAsync();
        }

        /// <summary>
        /// Turns wall property names into this view model's names. WallColor becomes
        /// TranslatedWallColour, and OpenLayoutOnStartup refreshes both the raw value and the
        /// selected option. A change to the wall, its power-state support or its position and size
        /// recomputes the matching warnings.
        /// </summary>
        private void DesignModeWallOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IDesignModeWall.AutoStart))
            {
                OnPropertyChanged(nameof(AutoStart));
            }
            else if (e.PropertyName == nameof(IDesignModeWall.WallEditMode))
            {
                OnPropertyChanged(nameof(InCreateMode));
                OnPropertyChanged(nameof(InPartialEditMode));
            }
            else if (e.PropertyName == nameof(IDesignModeWall.ShowInWebUi))
            {
                OnPropertyChanged(nameof(ShowInWebUi));
            }
            else if (e.PropertyName == nameof(IDesignModeWall.CollaborationPort))
            {
                OnPropertyChanged(nameof(CollaborationPort));
            }
            else if (e.PropertyName == nameof(IDesignModeWall.WallColor))
            {
                OnPropertyChanged(nameof(TranslatedWallColour));
            }
            else if (e.PropertyName == nameof(IDesignModeWall.WallIcon))
            {
                OnPropertyChanged(nameof(WallIcon));
            }
            else if (e.PropertyName == nameof(IDesignModeWall.WallName))
            {
                OnPropertyChanged(nameof(WallName));
            }
            else if (e.PropertyName == nameof(IDesignModeWall.WallPort))
            {
                OnPropertyChanged(nameof(WallPort));
            }
            else if (e.PropertyName == nameof(IDesignModeWall.PowerOnAtStartup))
            {
                OnPropertyChanged(nameof(PowerOnAtStartup));
            }
            else if (e.PropertyName == nameof(IDesignModeWall.PowerOffAtShutdown))
            {
                OnPropertyChanged(nameof(PowerOffAtShutdown));
            }
            else if (e.PropertyName == nameof(IDesignModeWall.OpenLayoutOnStartup))
            {
                OnPropertyChanged(nameof(OpenLayoutOnStartup));
                OnPropertyChanged(nameof(SelectedLayoutOnStartupOption));
                SaveChangesCommand.RaiseCanExecuteChangedEvent();
            }
            else if (e.PropertyName == nameof(IDesignModeWall.SpecifiedLayoutId))
            {
                OnPropertyChanged(nameof(SpecifiedLayoutId));
            }
            else if (e.PropertyName == nameof(IDesignModeWall.IsDirty))
            {
                SaveChangesCommand.RaiseCanExecuteChangedEvent();
            }
            else if (e.PropertyName == nameof(IDesignModeWall.Wall))
            {
                UpdateScreenControlWarningBasedOnWallInfo();
            }
            else if (e.PropertyName == nameof(IDesignModeWall.DoesScreensSupportPowerState))
            {
                OnPropertyChanged(nameof(EnableScreenControls));
            }
            else if (e.PropertyName == nameof(IDesignModeWall.X) || e.PropertyName == nameof(IDesignModeWall.Y) || e.PropertyName == nameof(IDesignModeWall.Height) || e.PropertyName == nameof(IDesignModeWall.Width))
            {
                UpdateScreenControlWarningBasedOnSelectedArea();
            }
        }

        /// <summary>
        /// Both warnings are cleared first. The all-screens warning is computed from the area's
        /// desktop-relative bounds, and only when it comes back empty is the per-display warning
        /// computed. So when no screen in the area is valid, only NoValidScreensWarning is shown
        /// and DisplaySettingWarning stays empty.
        /// </summary>
        private void UpdateScreenControlWarningBasedOnSelectedArea()
        {
            NoValidScreensWarning = string.Empty;
            DisplaySettingWarning = string.Empty;

            NoValidScreensWarning = editorContext.CalculateDisplaySettingWarningAllScreensFromServerTopology(designModeWall.GetDesktopRelativeBounds());

            if (NoValidScreensWarning == string.Empty)
            {
                DisplaySettingWarning = editorContext.CalculateDisplaySettingWarningFromServerTopology(designModeWall.GetDesktopRelativeBounds());
            }

            OnPropertyChanged(nameof(DisplayScreenControls));
            OnPropertyChanged(nameof(NoValidScreensWarning));
        }

        /// <summary>
        /// Same order as the area check, but it tests the wall's own screen information instead of
        /// the bounds.
        /// </summary>
        private void UpdateScreenControlWarningBasedOnWallInfo()
        {

            NoValidScreensWarning = String.Empty;
            DisplaySettingWarning = String.Empty;

            NoValidScreensWarning = editorContext.CalculateDisplaySettingWarningAllScreensFromWall(designModeWall.Wall);

            if (NoValidScreensWarning == string.Empty)
            {
                DisplaySettingWarning = editorContext.CalculateDisplaySettingWarningFromWall(designModeWall.Wall);
            }


            OnPropertyChanged(nameof(DisplayScreenControls));
            OnPropertyChanged(nameof(NoValidScreensWarning));
        }

        /// <summary>
        /// Blocks saving only while Specified is chosen and no layout is selected. For example,
        /// Specified with SelectedLayout null gives false, and any other startup option gives true.
        /// </summary>
        private bool IsLayoutLoadValid()
        {
            if (!SpecifiedLayoutSelected)
            {
                return true;
            }

            return SelectedLayout != null;
        }

        /// <summary>
        /// Raises a change for every bound property, so the form rereads all of them from the newly
        /// assigned wall.
        /// </summary>
        private void RefreshView()
        {
            OnPropertyChanged(nameof(InCreateMode));
            OnPropertyChanged(nameof(InPartialEditMode));

            OnPropertyChanged(nameof(AutoStart));
            OnPropertyChanged(nameof(CollaborationPort));
            OnPropertyChanged(nameof(TranslatedWallColour));
            OnPropertyChanged(nameof(LayoutOnStartupOptions));
            OnPropertyChanged(nameof(TranslatedWallColours));
            OnPropertyChanged(nameof(WallIcon));
            OnPropertyChanged(nameof(WallPort));
            OnPropertyChanged(nameof(WallName));
            OnPropertyChanged(nameof(PowerOnAtStartup));
            OnPropertyChanged(nameof(PowerOffAtShutdown));
            OnPropertyChanged(nameof(SelectedLayoutOnStartupOption));
            OnPropertyChanged(nameof(OpenLayoutOnStartup));
            OnPropertyChanged(nameof(SpecifiedLayoutId));
            OnPropertyChanged(nameof(SpecifiedLayoutSelected));
            OnPropertyChanged(nameof(AvailableLayouts));
            OnPropertyChanged(nameof(SelectedLayout));
            OnPropertyChanged(nameof(ShowInWebUi));
            OnPropertyChanged(nameof(DisplayScreenControls));
            OnPropertyChanged(nameof(EnableScreenControls));
            OnPropertyChanged(nameof(DisplaySettingWarning));
            OnPropertyChanged(nameof(NoValidScreensWarning));
        }
    }
}

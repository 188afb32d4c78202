/*
 * Exposes the user-configurable server settings to a WPF settings view and writes each edit
 * straight back through the settings service. Initialise must run first. It loads the shared
 * settings object, builds the per-provider rows and the command-line argument rows, and wires
 * their change events. The property setters use that object without a null check. Any changed
 * value, argument edit or provider save request updates the cached settings and queues an
 * asynchronous save tagged as the Common tab, while saves from other tabs reload the cached
 * object.
 */
namespace DesktopServer.ServerOverview.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using System.Windows.Media;
    using global::Core.Language.Interface.Language;
    using global::Core.Utility;
    using DesktopServer.Core.Interface.Enums;
    using DesktopServer.Core.Interface.Models;
    using DesktopServer.Core.Interface.Services;
    using DesktopServer.Models;
    using DesktopServer.SQXStreamServer.Models;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using Shared.Data.Enums;
    using Shared.Licensing.Interface;
    using Shared.Native.Services.Interfaces;
    using Shared.Sources.Enums;
    using Xceed.Wpf.Toolkit;

    public class SettingsViewModel : ViewModelBase, ISettingsViewModel
    {
        private readonly IColourPickerHelper colourPickerHelper;
        private readonly ITranslate translate;
        private readonly IUserConfigurableSettingsService userConfigurableSettingsService;
        private readonly ILicensing licensing;
        private readonly ISqxCapabilitiesService sqxCapabilitiesService;
        
        /// <summary>
        /// Cached settings object read and written by every property. It is null until Initialise,
        /// so getters fall back to defaults before then. A save from another tab replaces it, and
        /// the same instance is handed to every save.
        /// </summary>
        private UserConfigurableSettings settings;

        public SettingsViewModel(
            IColourPickerHelper colourPickerHelper, 
            ITranslate translate, 
            IUserConfigurableSettingsService userConfigurableSettingsService,
            ISqxCapabilitiesService sqxCapabilitiesService,
            ILicensing licensing)
        {
            this.colourPickerHelper = colourPickerHelper;
            this.translate = translate;
            this.userConfigurableSettingsService = userConfigurableSettingsService;
            this.licensing = licensing;
            this.sqxCapabilitiesService = sqxCapabilitiesService;

            ProviderCommonSettingsViewModels = new ObservableCollection<IProviderCommonSettingsViewModel>();
            CommandLineArguments = new ObservableCollection<CommandLineArgument>();

            CommandLineArguments.CollectionChanged += CommandLineArgumentsOnCollectionChanged;

            ColourPickerFocusCommand = new RelayCommand(ColourPickerFocus);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ObservableCollection<IProviderCommonSettingsViewModel> ProviderCommonSettingsViewModels { get; set; }

        /// <summary>
        /// Computed once in Initialise, and the private setter raises nothing, so Initialise sends
        /// the notification itself.
        /// </summary>
        public bool IsVisionStreamingSupported { get; private set; }

        public ObservableCollection<CommandLineArgument> CommandLineArguments { get; }

        /// <summary>
        /// Fixed list of choices for the browser selector; a new list is built on every read.
        /// </summary>
        public List<BrowserControlType> AvailableBrowserControlTypes =>
            new List<BrowserControlType>
            {
                BrowserControlType.ChromiumDefault,
                BrowserControlType.InternetExplorer,
                BrowserControlType.ChromiumLatest
            };

        /// <summary>
        /// The settings properties here share one pattern. The getter returns a default while
        /// settings is null, and the setter returns early on an unchanged value, so writing back
        /// the same value does not trigger a save.
        /// </summary>
        public string VisionNoSignalText
        {
            get => settings?.VisionSettings.NoSignalText ?? string.Empty;
            set
            {
                if (value == settings.VisionSettings.NoSignalText)
                    return;

                settings.VisionSettings.NoSignalText = value;
                SaveSettings();
            }
        }

        public Color VisionNoSignalBackgroundColour
        {
            get => settings?.VisionSettings.NoSignalBackgroundColour ?? Colors.Black;
            set
            {
                if (value == settings.VisionSettings.NoSignalBackgroundColour)
                    return;

                settings.VisionSettings.NoSignalBackgroundColour = value;
                SaveSettings();
            }
        }

        public string VisionInvalidSignalText
        {
            get => settings?.VisionSettings.InvalidSignalText ?? string.Empty;
            set
            {
                if (value == settings.VisionSettings.InvalidSignalText)
                    return;

                settings.VisionSettings.InvalidSignalText = value;
                SaveSettings();
            }
        }

        public Color VisionInvalidSignalBackgroundColour
        {
            get => settings?.VisionSettings.InvalidSignalBackgroundColour ?? Colors.Black;
            set
            {
                if (value == settings.VisionSettings.InvalidSignalBackgroundColour)
                    return;

                settings.VisionSettings.InvalidSignalBackgroundColour = value;
                SaveSettings();
            }
        }

        public ulong VisionStreamingPort
        {
            get => settings?.VisionSettings.VisionStreamingPort ?? VisionStreamingDefaults.DefaultPort;
            set
            {
                if (value == settings.VisionSettings.VisionStreamingPort)
                    return;

                // Out-of-range input is replaced by DefaultPort, and the raised change makes the
                // bound view read back that replacement instead of the rejected input. For
                // example, a value above MaximumPort is stored and saved as DefaultPort. The
                // equality check runs first, against the raw input.
                if (value < VisionStreamingDefaults.MinimumPort ||
                    value > VisionStreamingDefaults.MaximumPort)
                {
                    value = VisionStreamingDefaults.DefaultPort;
                    settings.VisionSettings.VisionStreamingPort = value;
                    OnPropertyChanged();
                }

                settings.VisionSettings.VisionStreamingPort = value;
                SaveSettings();
            }
        }

        public bool VisionStreamingEnableAutomaticReconnection
        {
            get => settings?.VisionSettings.AutomaticReconnection ?? false;
            set
            {
                if (value == settings.VisionSettings.AutomaticReconnection)
                    return;

                settings.VisionSettings.AutomaticReconnection = value;
                SaveSettings();
            }
        }

        public bool DisableLocalDecoding
        {
            get => settings?.SqxSettings.DisableLocalDecoding ?? false;
            set
            {
                if (value == settings.SqxSettings.DisableLocalDecoding)
                    return;

                settings.SqxSettings.DisableLocalDecoding = value;
                SaveSettings();
            }
        }

        public bool EnableSwaggerUI
        {
            get => settings?.EnableSwaggerUI ?? false;
            set
            {
                if (value == settings.EnableSwaggerUI)
                    return;

                settings.EnableSwaggerUI = value;
                SaveSettings();
            }
        }

        public BrowserControlType BrowserControlType
        {
            get => settings?.BrowserConfiguration.BrowserControlType ?? BrowserControlType.ChromiumDefault;
            set
            {
                if (value == settings.BrowserConfiguration.BrowserControlType)
                    return;

                settings.BrowserConfiguration.BrowserControlType = value;
                SaveSettings();
            }
        }

        public ObservableCollection<ColorItem> StandardColours { get; private set; }

        public ObservableCollection<ColorItem> RecentColours { get; private set; }

        public ICommand ColourPickerFocusCommand { get; }

        /// <summary>
        /// Call once before any setter is used. Settings must be assigned before the argument loop,
        /// because each CommandLineArguments.Add fires the collection handler, which rebuilds the
        /// dictionary on settings and saves. Three stored arguments therefore mean three rebuilds
        /// and three saves, while the loop keeps enumerating the dictionary it started with.
        /// </summary>
        public void Initialise()
        {
            settings = userConfigurableSettingsService.GetUserConfigurableSettings();
            userConfigurableSettingsService.ProviderConfigSaved += UserConfigurableSettingsServiceOnProviderConfigSaved;

            foreach (var kvp in settings.ProviderCommonSettings)
            {
                // Durations become whole seconds by truncating TotalSeconds, so 90.7 seconds shows
                // as 90. A missing buffer stays null rather than becoming 0.
                var viewModel = new ProviderCommonSettingsViewModel
                {
                    DefaultCarouselBuffer = kvp.Value.DefaultCarouselBuffer != null
                        ? (int)kvp.Value.DefaultCarouselBuffer.Value.TotalSeconds
                        : (int?)null,
                    DefaultCarouselDuration = (int)kvp.Value.DefaultCarouselDuration.TotalSeconds,
                    ProviderType = kvp.Key
                };

                ProviderCommonSettingsViewModels.Add(viewModel);
                // SaveRequired is the only path by which edits in a provider row reach the
                // settings object.
                viewModel.SaveRequired += ProviderCommonSettingsViewModelOnSaveRequired;
            }

            foreach (var kvp in settings.BrowserConfiguration.CommandLineArguments)
            {
                var arg = new CommandLineArgument(kvp.Key, kvp.Value);
                CommandLineArguments.Add(arg);
            }

            RecentColours = new ObservableCollection<ColorItem>();
            RecentColours.CollectionChanged +=RecentColoursOnCollectionChanged;
            StandardColours = new ObservableCollection<ColorItem>(colourPickerHelper.GetStandardColours(255));

            // Streaming needs both an enterprise-level dongle and streaming support reported by
            // the capabilities service.
            IsVisionStreamingSupported = licensing.IsEnterpriseLevelDongle() && sqxCapabilitiesService.IsStreamingSupported();
            OnPropertyChanged(nameof(IsVisionStreamingSupported));
        }

        /// <summary>
        /// Saves tagged Common, the tag SaveSettings always uses, are ignored, so this view model's
        /// own saves never replace its cached object. A save from any other tab reloads it.
        /// </summary>
        private void UserConfigurableSettingsServiceOnProviderConfigSaved(object sender, SaveProviderConfigEventArgs e)
        {
            if (e.TabType == SettingTabType.Common)
                return;

            settings = userConfigurableSettingsService.GetUserConfigurableSettings();
        }

        /// <summary>
        /// A change to the recent-colours list is the cue to refresh both background-colour
        /// bindings.
        /// </summary>
        private void RecentColoursOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(VisionInvalidSignalBackgroundColour));
            OnPropertyChanged(nameof(VisionNoSignalBackgroundColour));
        }

        /// <summary>
        /// Compares red, green and blue only, so a recent colour that differs only in alpha counts
        /// as present. Entries with no colour never match.
        /// </summary>
        private bool ColourNotInRecentColor(Color colour)
        {
            return !RecentColours.Any(x=>x.Color.HasValue && x.Color.Value.R == colour.R && x.Color.Value.G == colour.G && x.Color.Value.B == colour.B );
        }

        /// <summary>
        /// Swaps colourless placeholder entries for the two current background colours. If every
        /// entry has a colour, including when the list is empty, nothing changes. Otherwise each
        /// background colour not already present by RGB is added, then every colourless entry is
        /// removed, and each Add and Remove refreshes the bindings. Example: the list [no colour]
        /// with both backgrounds black gets black added once, because the second check finds it,
        /// and then the placeholder is removed, leaving [black].
        /// </summary>
        private void ColourPickerFocus()
        {
            if (RecentColours.All(x => x.Color.HasValue))
                return;

            var nullColors = RecentColours.Where(x => !x.Color.HasValue).ToList();

            if (nullColors.Any() && ColourNotInRecentColor(VisionInvalidSignalBackgroundColour))
                RecentColours.Add(new ColorItem(VisionInvalidSignalBackgroundColour, VisionInvalidSignalBackgroundColour.ToString()));

            if (nullColors.Any() && ColourNotInRecentColor(VisionNoSignalBackgroundColour))
                RecentColours.Add(new ColorItem(VisionNoSignalBackgroundColour, VisionNoSignalBackgroundColour.ToString()));

            foreach (var nullColor in nullColors)
            {
                RecentColours.Remove(nullColor);
            }
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name when none is passed, as in the
        /// port setter.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Keeps a PropertyChanged subscription on exactly the rows in the collection, so edits
        /// inside a row also persist. Only Add and Remove adjust subscriptions, but every
        /// collection change, including Replace, Move and Reset, rebuilds and saves the dictionary.
        /// </summary>
        private void CommandLineArgumentsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (var newItem in e.NewItems.OfType<CommandLineArgument>())
                {
                    newItem.PropertyChanged += CommandLineArgumentOnPropertyChanged;
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (var oldItem in e.OldItems.OfType<CommandLineArgument>())
                {
                    oldItem.PropertyChanged -= CommandLineArgumentOnPropertyChanged;
                }
            }

            UpdateCommandLineArguments();
        }

        private void CommandLineArgumentOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateCommandLineArguments();
        }

        private void UpdateCommandLineArguments()
        {
            // Rows with a null or empty argument are dropped, duplicate arguments keep the first
            // row's parameters, and null parameters become empty strings. Example: rows (--a, x),
            // (--a, y) and (empty, z) produce {--a: x}. The dictionary is replaced as a whole, not
            // updated in place.
            settings.BrowserConfiguration.CommandLineArguments = CommandLineArguments
                .Where(x => !ValueGuard.IsNullOrEmpty(x.Argument))
                .GroupBy(x => x.Argument)
                .ToDictionary(g => g.Key,
                    g => g.First().Parameters ?? string.Empty);

            SaveSettings();
        }

        /// <summary>
        /// Copies a provider row back into the model keyed by its provider type, which exists
        /// because the rows were built from that same dictionary in Initialise. A null buffer is
        /// stored as a zero TimeSpan, so a cleared buffer reloads later as 0 rather than null.
        /// </summary>
        private void ProviderCommonSettingsViewModelOnSaveRequired(object sender, EventArgs e)
        {
            var viewModel = (ProviderCommonSettingsViewModel) sender;
            var model = settings.ProviderCommonSettings[viewModel.ProviderType];

            model.DefaultCarouselBuffer = viewModel.DefaultCarouselBuffer != null
                ? TimeSpan.FromSeconds(viewModel.DefaultCarouselBuffer.Value)
                : new TimeSpan();

            settings.ProviderCommonSettings[viewModel.ProviderType].DefaultCarouselDuration =
                TimeSpan.FromSeconds(viewModel.DefaultCarouselDuration);

            SaveSettings();
        }

        /// <summary>
        /// The save runs on the thread pool and is not awaited, so setters return before it
        /// finishes and get no result or exception from it. It always passes the live settings
        /// object tagged as the Common tab.
        /// </summary>
        private void SaveSettings()
        {
            Task.Run(async () => await userConfigurableSettingsService.SaveUserConfigurableSettingsAsync(settings, SettingTabType.Common));
        }
    }
}

/*
 * Backs the user settings panel: it shows the user name and version, loads stored settings into
 * bindable properties and writes each later change back to the user settings store. An
 * isInitializing flag, set only while PopulateSettings runs, stops setters from writing values
 * back as they are loaded. Window height and width are not saved by their setters but by the
 * IDataErrorInfo indexer once a value passes validation. After loading, out-of-range capture
 * settings are reset and saved, and the language list is built from a Translations folder.
 * Commands reset values to defaults, clear cached server addresses, refresh server discovery and
 * open the readme.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using Client.Core.Interface.Services;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.Shell.Services;
using Core.Language.Interface.Language;
using Core.Utility;
using Core.Utility.Interfaces;
using Core.Utility.Models;
using Client.WallController.Helpers;
using NLog;
using Client.Themes.Helper;
using Client.Themes.ViewModels.SubControls;

namespace Client.Shell.ViewModels
{
    public class UserSettingsViewModel : ViewModelBase, IDataErrorInfo, IUserSettingsViewModel
    {
        private readonly IClientLoggingService clientLoggingService;
        private readonly IUserSettings userSettings;
        private readonly IServerConnectionManagementService serverConnectionManagementService;
        private readonly ITranslate translate;
        private readonly IMaterialDesignSetUpFactory materialDesignSetUpFactory;
        /// <summary>
        /// The window size values are held as text so the indexer can report non-numeric or
        /// oversized input instead of it being rejected before validation.
        /// </summary>
        private string defaultWindowStyle = string.Empty;
        private string defaultWindowHeight = string.Empty;
        private string defaultWindowWidth = string.Empty;
        private string applicationVersion;
        private string loggedOnUser;
        private bool showGuidedTour;
        private bool enableLogging;
        /// <summary>
        /// Valid range is 1 to 100; PopulateSettings resets the capture settings when the stored
        /// value falls outside it.
        /// </summary>
        private int captureQuality;
        /// <summary>
        /// Stored under the CaptureSpeed key; valid range is 1 to 60.
        /// </summary>
        private int updateInterval;
        /// <summary>
        /// Lower bounds used by the indexer; smaller values are reported as errors and not saved.
        /// </summary>
        private const int MinWindowWidth = 160;
        private const int MinWindowHeight = 120;

        private ICommand resetToDefaultWindowStyle;
        private ICommand resetToDefaultWindowHeight;
        private ICommand resetToDefaultWindowWidth;
        private ICommand resetToDefaultDesktopCapture;
        private ICommand clearAddressCache;
        private ICommand refreshServerDiscovery;

        private string applicationLanguage;
        /// <summary>
        /// Filled by PopulateSettings with one entry per translation folder, keyed by the folder
        /// name and shown with a friendly name when one is found.
        /// </summary>
        private List<EnumItem<string>> applicationLanguageList = new List<EnumItem<string>>();
        private string targetResolution;

        private ICommand currentReadMe;
        /// <summary>
        /// True only while PopulateSettings runs; setters check it to skip writing just-loaded
        /// values back to the store.
        /// </summary>
        private bool isInitializing;
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public List<EnumItem<string>> ApplicationLanguageList
        {
            get => applicationLanguageList;
            set => applicationLanguageList = value;
        }

        /// <summary>
        /// Constructor for the ViewModel
        /// </summary>
        /// <param name="clientLoggingService">Client Client Logging Service</param>
        /// <param name="materialDesignSetUpFactory">Material Design Setup Factory Interface</param>
        /// <param name="serverConnectionManagementService">default server Connection Management Service interface</param>
        /// <param name="translate">default translate interface</param>
        /// <param name="userSettings">User Settings to be injected in</param>
        public UserSettingsViewModel(
            IClientLoggingService clientLoggingService,
            IMaterialDesignSetUpFactory materialDesignSetUpFactory,
            IServerConnectionManagementService serverConnectionManagementService,
            ITranslate translate,
            IUserSettings userSettings)
        {
            this.clientLoggingService = clientLoggingService;
            this.userSettings = userSettings;
            this.serverConnectionManagementService = serverConnectionManagementService;
            this.translate = translate;
            this.materialDesignSetUpFactory = materialDesignSetUpFactory;
        }

        /// <summary>
        /// Created and set up at the end of Initialise, so it is null before then.
        /// </summary>
        public IDpUserSettingLightDarkToggle LightDarkToggle { get; set; }

        /// <summary>
        /// Called with true and then false around a server discovery refresh; the return value is
        /// ignored and an unset delegate is skipped.
        /// </summary>
        public Func<bool, bool> SetBusyIndicator { get; set; }
        #region Properties

        public string LoggedOnUser
        {
            get => loggedOnUser;
            set
            {
                loggedOnUser = value;
                OnPropertyChanged(nameof(LoggedOnUser));
            }
        }

        public string ApplicationVersion
        {
            get => applicationVersion;
            set
            {
                applicationVersion = value;
                OnPropertyChanged(nameof(ApplicationVersion));
            }
        }

        public bool ShowGuidedTour
        {
            get => showGuidedTour;
            set
            {
                showGuidedTour = value;
                // Skipped during loading so reading a setting from the store doesn't write the
                // same value straight back.
                if (!isInitializing)
                {
                    userSettings.Set(UserSettingKeys.ShowGuidedTour, value);
                }
                OnPropertyChanged(nameof(ShowGuidedTour));
            }
        }

        public bool EnableLogging
        {
            get => enableLogging;
            set
            {
                enableLogging = value;
                if (!isInitializing)
                {
                    userSettings.Set(UserSettingKeys.EnableLogging, value);
                }

                // The disable message is logged before logging is switched off and the enable
                // message after it is switched on, so each change is recorded while logging is
                // still, or already, active.
                if (!value)
                {
                    Logger.Info("Logging disabled via User Settings panel");
                }
                // Applied even while loading, so the stored logging state takes effect as soon as
                // the panel initialises.
                clientLoggingService.SetLoggingStatus(enableLogging);
                if (value)
                {
                    Logger.Info("Logging enabled via User Settings panel");
                }
                OnPropertyChanged(nameof(EnableLogging));
            }
        }

        /// <summary>
        /// A new list is built on every read; keys are WindowStyle names, the same form
        /// ResetWindowStyle stores.
        /// </summary>
        public List<EnumItem<string>> ListOfWindowStyles => new List<EnumItem<string>>
        {
            new EnumItem<string>(WindowStyle.None.ToString(), translate.Application("0022", "No title bar")),
            new EnumItem<string>(WindowStyle.ThreeDBorderWindow.ToString(), translate.Application("0024", "Title bar"))
        };

        public string DefaultWindowStyle
        {
            get => defaultWindowStyle;
            set
            {
                defaultWindowStyle = value;
                if (!isInitializing)
                {
                    userSettings.Set(UserSettingKeys.DefaultWindowStyle, value);
                }
                OnPropertyChanged(nameof(DefaultWindowStyle));
            }
        }

        public string ApplicationLanguage
        {
            get => applicationLanguage;
            set
            {
                applicationLanguage = value;
                if (!isInitializing)
                {
                    userSettings.Set(UserSettingKeys.ApplicationLanguage, value);
                }
                OnPropertyChanged(nameof(ApplicationLanguage));
            }
        }

        /// <summary>
        /// Keys are the strings stored under TargetResolution; only the "Automatic" key is tested
        /// in code, by IsTargetAutomatic.
        /// </summary>
        public List<EnumItem<string>> TargetResolutionList => new List<EnumItem<string>>
        {
            new EnumItem<string>("Automatic", translate.Element("UserSettings", "0024", "Automatic")),
            new EnumItem<string>("Resolution4K", translate.Element("UserSettings", "0025", "4K")),
            new EnumItem<string>("Resolution2K", translate.Element("UserSettings", "0026", "1440p")),
            new EnumItem<string>("ResolutionFhd", translate.Element("UserSettings", "0027", "FHD")),
            new EnumItem<string>("ResolutionHd", translate.Element("UserSettings", "0028", "HD")),
        };

        public string TargetResolution
        {
            get => targetResolution;
            set
            {
                targetResolution = value;
                if (!isInitializing) userSettings.Set(UserSettingKeys.TargetResolution, value);
                OnPropertyChanged(nameof(TargetResolution));
                // IsTargetAutomatic is computed from TargetResolution, so its change is announced
                // here as well.
                OnPropertyChanged(nameof(IsTargetAutomatic));
            }
        }

        public bool IsTargetAutomatic => TargetResolution == "Automatic";

        public int CaptureQuality
        {
            get => captureQuality;
            set
            {
                // Setting the current value returns early with no store write or notification; at
                // load, a stored 0 matches the field's initial 0 and changes nothing until a reset
                // assigns 20.
                if (captureQuality == value) return;

                captureQuality = value;
                if (!isInitializing) userSettings.Set(UserSettingKeys.CaptureQuality, value);
                OnPropertyChanged(nameof(CaptureQuality));
            }
        }

        public int UpdateInterval
        {
            get => updateInterval;
            set
            {
                if (updateInterval == value) return;

                updateInterval = value;
                if (!isInitializing) userSettings.Set(UserSettingKeys.CaptureSpeed, value);
                OnPropertyChanged(nameof(UpdateInterval));
            }
        }
      
        /// <summary>
        /// Each command is created on first read and the same instance is returned afterwards.
        /// </summary>
        public ICommand ResetToDefaultDesktopCapture => resetToDefaultDesktopCapture ?? (resetToDefaultDesktopCapture = new RelayCommand(ResetDesktopCapture));

        public ICommand ResetToDefaultWindowStyle => resetToDefaultWindowStyle ?? (resetToDefaultWindowStyle = new RelayCommand(ResetWindowStyle));

        public ICommand ResetToDefaultWindowHeight => resetToDefaultWindowHeight ?? (resetToDefaultWindowHeight = new RelayCommand(ResetWindowHeight));

        public ICommand ResetToDefaultWindowWidth => resetToDefaultWindowWidth ?? (resetToDefaultWindowWidth = new RelayCommand(ResetWindowWidth));

        public ICommand ClearAddressCache => clearAddressCache ?? (clearAddressCache = new RelayCommand(async () =>
        {
            await serverConnectionManagementService.ClearAllServersAsync();
        }));

        public ICommand RefreshServerDiscovery => refreshServerDiscovery ?? (refreshServerDiscovery = new RelayCommand(async () =>
        {
            await PerformServerDiscoveryRefresh();
        }));

        public ICommand OpenCurrentReadMe => currentReadMe ?? (currentReadMe = new RelayCommand(OpenCurrentReadMeFile));

        /// <summary>
        /// Unlike the other settings, this setter never saves; the value reaches the store only
        /// from the indexer after it validates.
        /// </summary>
        public string DefaultWindowHeight
        {
            get => defaultWindowHeight;
            set
            {
                if (defaultWindowHeight == value) return;

                defaultWindowHeight = value;
                OnPropertyChanged(nameof(DefaultWindowHeight));
            }
        }

        public string DefaultWindowWidth
        {
            get => defaultWindowWidth;
            set
            {
                if (defaultWindowWidth == value) return;

                defaultWindowWidth = value;
                OnPropertyChanged(nameof(DefaultWindowWidth));
            }
        }
        #endregion
        #region IDataErrorInfo Implementation
        /// <summary>
        /// There is no object-level error; all validation is per property through the indexer.
        /// </summary>
        public string Error => string.Empty;

        /// <summary>
        /// Bindings that validate through IDataErrorInfo call this per property; besides returning
        /// an error message, it saves a valid height or width, so validation and saving happen in
        /// the same step.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;
                switch (columnName)
                {
                    case nameof(DefaultWindowHeight):
                        // A failed parse is either bad text or a number too large for int: "12a"
                        // or "" gives the invalid-characters message, while "9999999999" is all
                        // digits and so gives the maximum message.
                        if (!int.TryParse(DefaultWindowHeight, out var windowHeight))
                        {
                            result = string.IsNullOrEmpty(DefaultWindowHeight) || !DefaultWindowHeight.All(char.IsDigit)
                                ? translate.Element("UserSettings", "0019", "Invalid characters, value must be a number.")
                                : translate.Element("UserSettings", "0021", "Window height must be equal or less than 2,147,483,647");
                        }
                        else
                        {
                            // Values that parse but fall below the minimum are reported and not
                            // saved, e.g. "100" or "-5" against 120.
                            if (windowHeight < MinWindowHeight)
                            {
                                result = translate.Element("UserSettings", "0015", "Window height must be equal or greater than 120");
                            }
                            else if (!isInitializing)
                            {
                                // int.TryParse accepts surrounding spaces, so " 600 " passes; the
                                // spaces are stripped and "600" saved, and re-entering the setter
                                // notifies only because the text changed.
                                DefaultWindowHeight = DefaultWindowHeight.Replace(" ", string.Empty);
                                userSettings.Set(UserSettingKeys.DefaultWindowHeight, DefaultWindowHeight);
                            }
                        }
                        break;
                        
                    case nameof(DefaultWindowWidth):
                        // Same checks and saving as for height, against a minimum of 160.
                        if (!int.TryParse(DefaultWindowWidth, out var windowWidth))
                        {
                            result = string.IsNullOrEmpty(DefaultWindowWidth) || !DefaultWindowWidth.All(char.IsDigit)
                                ? translate.Element("UserSettings", "0019", "Invalid characters, value must be a number.")
                                : translate.Element("UserSettings", "0022", "Window width must be equal or less than 2,147,483,647");
                        }
                        else
                        {
                            if (windowWidth < MinWindowWidth)
                            {
                                result = translate.Element("UserSettings", "0016", "Window width must be equal or greater than 160");
                            }
                            else if (!isInitializing)
                            {
                                DefaultWindowWidth = DefaultWindowWidth.Replace(" ", string.Empty);
                                userSettings.Set(UserSettingKeys.DefaultWindowWidth, DefaultWindowWidth);
                            }
                        }
                        break;
                }

                return result;
            }
        }

        public void Initialise()
        {
            // Display-only values; these setters never write to the store.
            LoggedOnUser = Environment.UserName;

            var assemblyVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            // Taken from the file version resource of the executing assembly's file, using its
            // product version.
            ApplicationVersion = assemblyVersionInfo.ProductVersion;

          
            PopulateSettings();

            LightDarkToggle = materialDesignSetUpFactory.CreateDpUserSettingLightDarkToggle();
            LightDarkToggle.SetUp();
        }
        #endregion

        #region Private methods
        private void PopulateSettings()
        {
            // Every assignment until the flag is cleared only loads values and doesn't write them
            // back.
            isInitializing = true;

            ApplicationLanguage = userSettings.Get<string>(UserSettingKeys.ApplicationLanguage);
            EnableLogging = userSettings.Get<bool>(UserSettingKeys.EnableLogging);

            DefaultWindowStyle = userSettings.Get<string>(UserSettingKeys.DefaultWindowStyle);
            var windowHeight = userSettings.Get<string>(UserSettingKeys.DefaultWindowHeight);
            var windowWidth = userSettings.Get<string>(UserSettingKeys.DefaultWindowWidth);
            // A stored value that doesn't parse as int is replaced by the default size; one that
            // parses but is below the minimum is kept here and later reported by the indexer.
            if (!int.TryParse(windowHeight, out var _))
            {
                ResetWindowHeight();
            }
            else
            {
                DefaultWindowHeight = windowHeight;
            }
            if (!int.TryParse(windowWidth, out var _))
            {
                ResetWindowWidth();
            }
            else
            {
                DefaultWindowWidth = windowWidth;
            }

            TargetResolution = userSettings.Get<string>(UserSettingKeys.TargetResolution);
            CaptureQuality = userSettings.Get<int>(UserSettingKeys.CaptureQuality);
            UpdateInterval = userSettings.Get<int>(UserSettingKeys.CaptureSpeed);

            // The flag is cleared before the range check so that a reset below is written to the
            // store.
            isInitializing = false;

            // Example: a stored quality of 0 or an interval of 90 resets the capture values to
            // Automatic, 20 and 1; TargetResolution is always written, and the two numbers are
            // written only where they differ from the loaded value.
            if (string.IsNullOrWhiteSpace(TargetResolution) || CaptureQuality < 1 || CaptureQuality > 100 || UpdateInterval < 1 || UpdateInterval > 60)
            {
                ResetDesktopCapture();
            }

            // Resolved against the working directory; if the folder is missing the language list
            // stays empty.
            var translationsDirectory = Path.Combine(Directory.GetCurrentDirectory(), "Translations");
            if (Directory.Exists(translationsDirectory))
            {
                var languages = new Dictionary<string, string>();
                try
                {
                    using (var fileStream = new FileStream(translationsDirectory + "\\Languages.xml", FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (var sr = new StreamReader(fileStream))
                    {
                        // Every element, root included, becomes a name-to-text entry unless it is
                        // named FriendlyNames; names must be unique because Add throws on a
                        // repeat, and only a missing file is caught.
                        var xDocument = XDocument.Parse(sr.ReadToEnd());

                        foreach (var el in xDocument.Descendants())
                        {
                            var name = el.Name.ToString();
                            if (name != "FriendlyNames")
                            {
                                languages.Add(name, el.Value);
                            }
                        }
                    }
                }
                catch (FileNotFoundException)
                {
                    // Don't do anything, go to the next bit.
                }

                // Only direct subfolders count: a folder X is listed only if it holds X.xml, and
                // is shown with X's friendly name from the map or else as X.
                var dirInfos = Directory.GetDirectories(translationsDirectory, "*.*", SearchOption.TopDirectoryOnly);

                foreach (var dirInfo in dirInfos)
                {
                    var info = new DirectoryInfo(dirInfo);

                    if (File.Exists(Path.Combine(dirInfo, info.Name + ".xml")))
                    {
                        if (!languages.TryGetValue(info.Name, out var nicelanguage))
                        {
                            nicelanguage = info.Name;
                        }
                        // Items are appended to the list, which starts empty.
                        ApplicationLanguageList.Add(new EnumItem<string>(info.Name, nicelanguage));
                    }
                }
            }
        }

        private void ResetDesktopCapture()
        {
            // These defaults lie inside the 1–100 and 1–60 ranges checked in PopulateSettings.
            TargetResolution = "Automatic";
            CaptureQuality = 20;
            UpdateInterval = 1;
        }

        private void ResetWindowStyle()
        {
            DefaultWindowStyle = WindowStyle.None.ToString();
        }

        private void ResetWindowHeight()
        {
            // Goes only through the setter, so the value is saved when the indexer next validates
            // the height, not here.
            DefaultWindowHeight = "540";
        }

        private void ResetWindowWidth()
        {
            DefaultWindowWidth = "960";
        }

        private void OpenCurrentReadMeFile()
        {
            // Looks for ReadMe.htm in the working directory, the same base folder used for
            // Translations.
            Process.Start(new ProcessStartInfo
            {
                FileName = Path.Combine(Directory.GetCurrentDirectory(), "ReadMe.htm"),
                WindowStyle = ProcessWindowStyle.Normal,
            });
        }

        private async Task PerformServerDiscoveryRefresh()
        {
            SetBusyIndicator?.Invoke(true);

            // The refresh call isn't awaited; the busy indicator stays on for a fixed two seconds
            // however long the refresh takes.
            serverConnectionManagementService.RefreshServerDiscovery();
            await Task.Delay(TimeSpan.FromSeconds(2));

            SetBusyIndicator?.Invoke(false);
        }
        #endregion
    }
}

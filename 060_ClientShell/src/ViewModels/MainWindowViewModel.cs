using System;
using System.ComponentModel;
using System.Windows.Input;
using Client.Shell.ConnectionTab.ViewModels;
using Client.Shell.Services;
using Client.ServiceReference.Models;
using Castle.Core.Internal;
using Client.WallController.Asset.Flyout;
using Client.WallController.Carousel;
using Client.WallController.ColouredBorders;
using Client.WallController.OSD;
using GalaSoft.MvvmLight.Messaging;
using Shared.Branding.Infrastructure;
using Client.WallController;

namespace Client.Shell.ViewModels
{
    using System.Runtime.CompilerServices;
    using Client.Mvvm.Factories;
    using Client.Themes.ViewModels;

    /// <summary>
    /// The view model for MainWindow
    /// </summary>
    public class MainWindowViewModel : INotifyPropertyChanged, IMainWindowViewModel
    {
        private readonly ICommandBindingManager commandBindingManager;
        private readonly IThemeSelector themeSelector;
        private readonly bool dpDisplayColourFlyout;
        private bool isDisabled;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainWindowViewModel"/> class.
        /// </summary>
        /// <param name="editBanner">View Model to edit banner</param>
        /// <param name="editCarousel">View Model to edit carousel settings</param>
        /// <param name="commandBindingManager">comandbinding manager</param>
        /// <param name="connectionTabViewModel">view model for the connection tab</param>
        /// <param name="notificationService">The global Notification service instance.</param>
        /// <param name="tabController">The tab controller instance</param>
        /// <param name="themeSelector">indicated if Nordevia or Crystal theme is displayed</param>
        /// <param name="osdFlyoutViewModel">view model for the osd flyout.</param>
        /// <param name="colouredBorderFlyoutViewModel">view model for coloured border flyout.</param>
        /// <param name="themeViewModel">The theme view model.</param>
        /// <param name="userSettingsViewModel">View model for user settings</param>
        public MainWindowViewModel(
            EditBannerViewModel editBanner,
            EditCarouselViewModel editCarousel,
            ICommandBindingManager commandBindingManager,
            IConnectionTabViewModel connectionTabViewModel,
            ISystemNotificationsService notificationService,
            ITabController tabController,
            IThemeSelector themeSelector,
            OsdFlyoutViewModel osdFlyoutViewModel,
            ColouredBorderFlyoutViewModel colouredBorderFlyoutViewModel,
            ThemeViewModel themeViewModel,
            UserSettingsViewModel userSettingsViewModel)
        {
            this.commandBindingManager = commandBindingManager;
            this.themeSelector = themeSelector;
            NotificationService = notificationService;

            EditBanner = editBanner;
            ThemeViewModel = themeViewModel;
            EditCarouselViewModel = editCarousel;
            OsdFlyoutViewModel = osdFlyoutViewModel;
            ColouredBorderFlyoutViewModel = colouredBorderFlyoutViewModel;
            UserSettingsViewModel = userSettingsViewModel;

            TabController = tabController;
            TabController.AddTabDocument(connectionTabViewModel);

            Messenger.Default.Register<ConnectionLostEvent>(this, CloseFlyouts);

            dpDisplayColourFlyout = true;
            if (!themeSelector.IsNordevia)
            {
                return;
            }

            if (AppDomain.CurrentDomain.GetData("SET_THEME_VISIBILITY") == null)
            {
                dpDisplayColourFlyout = false;
            }

            userSettingsViewModel.SetBusyIndicator = IsBusyFunc;
            connectionTabViewModel.AddNewServerViewModel.SetBusyIndicator = IsBusyFunc;
        }

        /// <summary>
        /// Provides a menthod for subscribing for property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the notification service.
        /// </summary>
        public ISystemNotificationsService NotificationService { get; set; }

        /// <summary>
        /// Instructs the UI to become disabled.
        /// </summary>
        public bool IsDisabled
        {
            get => isDisabled;
            set
            {
                isDisabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the tab controller.
        /// </summary>
        public ITabController TabController { get; }

        /// <summary>
        /// Gets or sets the view model for the user settings flyout
        /// </summary>
        public UserSettingsViewModel UserSettingsViewModel { get; set; }

        /// <summary>
        /// Gets view model for the edit banner context window
        /// </summary>
        public EditBannerViewModel EditBanner { get; }

        /// <summary>
        /// Gets or sets the view model for the theme selector flyout.
        /// </summary>
        public ThemeViewModel ThemeViewModel { get; set; }

        /// <summary>
        /// Gets a value indicating whether the theme selector flyout should currently be displayed for Nordevia themes.
        /// </summary>
        public bool IsThemeFlyoutVisible => themeSelector.ThemeFlyoutPanelEnabled && dpDisplayColourFlyout;

        /// <summary>
        /// Gets or sets the view model for the edit carousel flyout.
        /// </summary>
        public EditCarouselViewModel EditCarouselViewModel { get; set; }

        /// <summary>
        /// Gets or sets the view model for the osd flyout.
        /// </summary>
        public OsdFlyoutViewModel OsdFlyoutViewModel { get; set; }

        /// <summary>
        /// Gets the view model for the coloured border flyout.
        /// </summary>
        public ColouredBorderFlyoutViewModel ColouredBorderFlyoutViewModel { get; }

        /// <summary>
        /// Gets the command bindings which may be applied to all views in the application
        /// </summary>
        public CommandBindingCollection CommandBindings { get; private set; }

        /// <summary>
        /// Initialises the main view model.
        /// </summary>
        public void Initialise()
        {
            NotificationService.Initialise();
            CommandBindings = commandBindingManager.CommandBindings;

            EditBanner.Initialise();
            EditCarouselViewModel.Initialise();
            OsdFlyoutViewModel.Initialise();
            ColouredBorderFlyoutViewModel.Initialise();
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Closes all flyouts
        /// </summary>
        /// <param name="obj">The connection lost event.</param>
        private void CloseFlyouts(ConnectionLostEvent obj)
        {
            EditCarouselViewModel.FlyoutIsOpen = false;
            OsdFlyoutViewModel.FlyoutIsOpen = false;
            ColouredBorderFlyoutViewModel.FlyoutIsOpen = false;
            EditBanner.FlyoutIsOpen = false;
        }

        /// <summary>
        /// function to initiate busy indicator
        /// </summary>
        /// <param name="isBusy">value to set the busy state</param>
        /// <returns>true if indicator is successfully set</returns>
        private bool IsBusyFunc(bool isBusy)
        {
            if (isBusy && !TabController.ActiveTabDocument.IsConnectionTab)
            {
                return false;
            }

            IsDisabled = isBusy;

            return true;
        }
    }
}

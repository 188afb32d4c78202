namespace Client.Cropping.ViewModels
{
    using System.ComponentModel;
    using System.Windows.Input;
    using global::Core.Language.Interface.Language;
    using global::Core.Utility;
    using Mvvm;
    using Mvvm.Commands;
    using WallController;
    using Models;

    /// <summary>
    ///     The ViewModel for the main cropping UI.
    /// </summary>
    public class MainCropViewModel : ViewModelBase, IMainCropViewModel
    {
        private readonly ITranslate translate;

        private ICommand closeCroppingUi;

        private CroppingContext croppingContext;

        private ICommand switchToCroppingCommand;

        private ICommand switchToSplittingCommand;

        /// <summary>
        ///     Initialises a new instance of the <see cref="MainCropViewModel" /> class.
        /// </summary>
        public MainCropViewModel(
            ICroppingTopToolbarViewModel croppingTopToolbarViewModel,
            ISplittingTopToolbarViewModel splittingTopToolbarViewModel,
            ICroppingSideToolbarViewModel sideToolbarViewModel,
            ISourceRepAreaViewModel sourceRepAreaViewModel,
            ITranslate translate)
        {
            this.translate = translate;
            this.CroppingTopToolbarViewModel = croppingTopToolbarViewModel;
            this.SplittingTopToolbarViewModel = splittingTopToolbarViewModel;
            this.CroppingSideToolbarViewModel = sideToolbarViewModel;
            this.SourceRepAreaViewModel = sourceRepAreaViewModel;
        }

        /// <summary>
        /// Gets or sets the close cropping UI.
        /// </summary>
        public ICommand CloseCroppingUi
        {
            get
            {
                return this.closeCroppingUi;
            }

            set
            {
                this.closeCroppingUi = value;
                this.OnPropertyChanged(nameof(this.CloseCroppingUi));
            }
        }

        /// <summary>
        ///     Gets a value indicating whether to display the Cropping UI.
        /// </summary>
        public bool DisplayCroppingUI => this.croppingContext.IsCropping || this.IsEditCrop;

        /// <summary>
        ///     Gets a value indicating whether to display the Splitting UI.
        /// </summary>
        public bool DisplaySplittingUI => this.croppingContext.IsSplitting;

        /// <summary>
        ///     Gets a value indicating whether this is editing a window.
        /// </summary>
        /// <value><c>true</c> if editing window; otherwise, <c>false</c>.</value>
        public bool IsEditCrop => this.croppingContext.IsEditingCrop;

        /// <summary>
        ///     Gets the cropping tooltip.
        /// </summary>
        public string CroppingTooltip { get; private set; }

        /// <summary>
        ///     Gets the splitting tooltip.
        /// </summary>
        public string SplittingTooltip { get; private set; }

        /// <summary>
        ///     Gets the presentation model for the CroppingTopToolbarViewModel.
        /// </summary>
        public ICroppingTopToolbarViewModel CroppingTopToolbarViewModel { get; }

        /// <summary>
        ///     Gets the presentation model for the SplittingTopToolbarViewModel.
        /// </summary>
        public ISplittingTopToolbarViewModel SplittingTopToolbarViewModel { get; }

        /// <summary>
        ///     Gets the presentation model for the CroppingSideToolbarViewModel.
        /// </summary>
        public ICroppingSideToolbarViewModel CroppingSideToolbarViewModel { get; }

        /// <summary>
        ///     Gets the presentation model for the SourceRepAreaViewModel.
        /// </summary>
        public ISourceRepAreaViewModel SourceRepAreaViewModel { get; }

        /// <summary>
        ///     Gets the validation notification view model from the cropping config.
        /// </summary>
        /// <value>The validation notification view model.</value>
        public IValidationNotificationViewModel ValidationNotificationViewModel => this.croppingContext.ValidationNotificationViewModel;

        /// <summary>
        ///     Gets the switch to cropping command.
        /// </summary>
        /// <value>The switch to cropping command.</value>
        public ICommand SwitchToCroppingCommand
        {
            get
            {
                return this.switchToCroppingCommand
                       ?? (this.switchToCroppingCommand = new RelayCommand(this.SwitchToCropping));
            }
        }

        /// <summary>
        ///     Gets the switch to splitting command.
        /// </summary>
        /// <value>The switch to splitting command.</value>
        public ICommand SwitchToSplittingCommand
        {
            get
            {
                return this.switchToSplittingCommand
                       ?? (this.switchToSplittingCommand = new RelayCommand(this.SwitchToSplitting));
            }
        }

        /// <summary>
        /// Gets a value indicating whether to display the splash screen.
        /// </summary>
        public bool DisplaySplashScreen => this.croppingContext.DisplaySplashScreen;

        /// <summary>
        ///     Initialise the viewmodel.
        /// </summary>
        /// <param name="context">The cropping context.</param>
        /// <param name="wall">The wall.</param>
        public void Initialise(CroppingContext context, IWall wall)
        {
            ValueGuard.ThrowIfNull(context, nameof(context));

            this.croppingContext = context;
            this.croppingContext.PropertyChanged += this.CroppingContextOnPropertyChanged;
            this.CroppingTopToolbarViewModel.Initialise(context, wall);
            this.SplittingTopToolbarViewModel.Initialise(context, wall);
            this.SourceRepAreaViewModel.Initialise(context);
            this.CroppingSideToolbarViewModel.Initialise(context);

            this.CroppingTooltip = this.translate.Element(
                "CroppingControl",
                "0015",
                "Cropping from {0}",
                context.SelectedSource.Name);
            this.SplittingTooltip = this.translate.Element(
                "CroppingControl",
                "0020",
                "Splitting from {0}",
                context.SelectedSource.Name);

            this.OnPropertyChanged(nameof(this.DisplayCroppingUI));
            this.OnPropertyChanged(nameof(this.DisplaySplittingUI));
            this.OnPropertyChanged(nameof(this.IsEditCrop));
            this.OnPropertyChanged(nameof(this.CroppingTooltip));
            this.OnPropertyChanged(nameof(this.SplittingTooltip));
        }

        private void CroppingContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(CroppingContext.DisplaySplashScreen))
            {
                return;
            }

            this.OnPropertyChanged(nameof(this.DisplaySplashScreen));
        }

        private void SwitchToCropping()
        {
            this.croppingContext.SwitchToCropping(false);
            this.OnPropertyChanged(nameof(this.DisplayCroppingUI));
            this.OnPropertyChanged(nameof(this.DisplaySplittingUI));
        }

        private void SwitchToSplitting()
        {
            this.croppingContext.SwitchToSplitting();
            this.OnPropertyChanged(nameof(this.DisplayCroppingUI));
            this.OnPropertyChanged(nameof(this.DisplaySplittingUI));
        }
    }
}

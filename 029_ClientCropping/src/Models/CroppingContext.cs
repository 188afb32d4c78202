/*
 * Holds the shared state of one crop or split editing session: the selected source, its snapshot
 * image and size, and the current cropping or splitting design model. Initialise must run first.
 * It stores the wall and the caller's close command, subscribes to the wall's source list, builds
 * the background image and picks cropping or splitting mode. Only then does it initialise the main
 * view model, status bar and snapshot refresh service with this context. Switching mode builds a
 * fresh design model from a factory, clears the other model, resets the command manager and raises
 * change notifications. Closing cancels any snapshot refresh, unsubscribes from the wall and runs
 * the caller's command.
 */
using Client.Common.Commands;
using Client.Common.Interfaces;
using Client.Core.Interface.Services;
using Client.Cropping.Interface.Enums;
using Client.Cropping.ViewModels;
using Client.Domain;
using Client.Domain.Annotations;
using Client.Domain.Enums;
using Client.Domain.Models;
using Client.Domain.Sources.Interfaces;
using Client.Mvvm.Commands;
using Client.WallController;
using Core.Utility.Images;
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using ICommand = System.Windows.Input.ICommand;
using Size = System.Drawing.Size;

namespace Client.Cropping.Models
{
    public class CroppingContext : ICroppingContext
    {
        private readonly IImageUtility imageUtility;
        /// <summary>
        /// Factories called on every mode switch and every reset, so each one yields a new design
        /// model instance rather than reusing the old one.
        /// </summary>
        private readonly Func<DesignModeCropping> designModeCroppingFunc;
        private readonly Func<DesignModeSplitting> designModeSplittingFunc;
        private readonly ILocalNotificationService localNotificationService;
        private readonly ISnapFieldHelper snapFieldHelper;
        /// <summary>
        /// Set by Initialise and by the two switch methods; IsCropping, IsEditingCrop, IsSplitting
        /// and DisplayCroppingUI are all computed from it.
        /// </summary>
        private SourceEditingOperationType operationType;
        private DesignModeCropping designModeCropping;
        private DesignModeSplitting designModeSplitting;
        private IWall wall;
        /// <summary>
        /// The caller's command, run last by CloseControlCommand after the refresh token is
        /// cancelled and the wall subscription is removed.
        /// </summary>
        private ICommand finallyCloseCommand;
        private BitmapImage backgroundImage;
        private bool displaySplashScreen;
        private Size originalSourceSize;
        /// <summary>
        /// Replaced on every snapshot refresh so that only the newest refresh holds a live token;
        /// cancelled again on close.
        /// </summary>
        private CancellationTokenSource refreshSnapshotCancellationTokenSource;
        /// <summary>
        /// Fixed at 20 by 20 in Initialise and handed to every splitting design model.
        /// </summary>
        private System.Drawing.Size minCropSize;
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler DesignModeCroppingChanged;
        public event EventHandler DesignModeSplittingChanged;

        public CroppingContext(ICommandManager commandManager, IImageUtility imageUtility, ILocalNotificationService localNotificationService, Client.Cropping.ViewModels.IMainCropViewModel mainCropViewModel, IRefreshSnapshotService refreshSnapshotService, ISnapFieldHelper snapFieldHelper, Func<DesignModeCropping> designModeCroppingFunc, Client.Cropping.ViewModels.ICroppingStatusViewModel statusBarViewModel, Func<DesignModeSplitting> designModeSplittingFunc, IValidationNotificationViewModel validationNotificationViewModel)
        {
            this.imageUtility = imageUtility;
            this.designModeCroppingFunc = designModeCroppingFunc;
            this.designModeSplittingFunc = designModeSplittingFunc;
            ValidationNotificationViewModel = validationNotificationViewModel;
            CommandManager = commandManager;
            this.localNotificationService = localNotificationService;
            this.snapFieldHelper = snapFieldHelper;
            MainCropViewModel = mainCropViewModel;
            RefreshSnapshotService = refreshSnapshotService;
            StatusBarViewModel = statusBarViewModel;
        }

        public IValidationNotificationViewModel ValidationNotificationViewModel { get; }

        /// <summary>
        /// The same-instance check suppresses both events; on a real change,
        /// DesignModeCroppingChanged fires before PropertyChanged. Assigning null from
        /// SwitchToSplitting still notifies listeners.
        /// </summary>
        public DesignModeCropping DesignModeCropping
        {
            get { return designModeCropping; }
            set
            {
                if (designModeCropping == value)
                {
                    return;
                }

                designModeCropping = value;

                DesignModeCroppingChanged?.Invoke(this, EventArgs.Empty);
                OnPropertyChanged();
            }
        }

        public DesignModeSplitting DesignModeSplitting
        {
            get => designModeSplitting;
            set
            {
                if (designModeSplitting == value)
                {
                    return;
                }

                designModeSplitting = value;

                DesignModeSplittingChanged?.Invoke(this, EventArgs.Empty);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// There is no equality check, so every assignment runs ResetControl, which rebuilds the
        /// current design model even when the size is unchanged. On a first Initialise,
        /// ResetControl is still null, so only the size is stored and the switch method builds the
        /// model.
        /// </summary>
        private Size OriginalSourceSize
        {
            get { return originalSourceSize; }
            set
            {
                originalSourceSize = value;
                ResetControl?.Invoke();
                OnPropertyChanged();
                OnPropertyChanged(nameof(WorkAreaHeight));
                OnPropertyChanged(nameof(WorkAreaWidth));
            }
        }

        public ICommandManager CommandManager { get; }
        public Client.Cropping.ViewModels.IMainCropViewModel MainCropViewModel { get; }
        public IRefreshSnapshotService RefreshSnapshotService { get; }
        /// <summary>
        /// Null until Initialise creates it.
        /// </summary>
        public ICommand CloseCommand { get; private set; }
        public ISourceDefinition SelectedSource { get; private set; }
        public int WorkAreaWidth => OriginalSourceSize.Width;
        public int WorkAreaHeight => OriginalSourceSize.Height;
        /// <summary>
        /// Supplied from outside and may be unset, so every caller invokes it null-conditionally.
        /// </summary>
        public Action ZoomToFit { get; set; }
        /// <summary>
        /// Points at ResetCroppingControl or ResetSplittingControl, whichever matches the last mode
        /// switch.
        /// </summary>
        public Action ResetControl { get; private set; }
        /// <summary>
        /// Set at the end of Initialise. Each call starts a new refresh and cancels the previous
        /// one.
        /// </summary>
        public Func<Task> UpdateSnapshotAction { get; private set; }
        public bool IsCropping => operationType == SourceEditingOperationType.Crop;
        public bool IsEditingCrop => operationType == SourceEditingOperationType.Edit;
        public bool IsSplitting => operationType == SourceEditingOperationType.Split;
        /// <summary>
        /// Falls back to 1 when there is no cropping model, for example while splitting.
        /// </summary>
        public int HorizontalStep => designModeCropping?.HorizontalStep ?? 1;
        public int VerticalStep => designModeCropping?.VerticalStep ?? 1;

        public bool DisplaySplashScreen
        {
            get { return displaySplashScreen; }
            set
            {
                if (displaySplashScreen == value)
                {
                    return;
                }

                displaySplashScreen = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True for both a new crop and editing an existing crop.
        /// </summary>
        public bool DisplayCroppingUI => IsCropping || IsEditingCrop;

        public ICroppingStatusViewModel StatusBarViewModel { get; }
        public BitmapImage BackgroundImage
        {
            get
            {
                return backgroundImage;
            }

            set
            {
                if (backgroundImage == value)
                {
                    return;
                }
                backgroundImage = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// The order matters. operationType is set before SwitchToCropping(true), which leaves it
        /// unchanged, so Edit survives. The size and minimum size are set before a design model is
        /// built from them. The view models and refresh service are initialised after the design
        /// model is in place.
        /// </summary>
        public void Initialise(CroppingSnapshotModel croppingSnapshotModel, ISourceDefinition source, SourceEditingOperationType operationType, IWall wall, ICommand closeCommand)
        {
            this.wall = wall;
            this.operationType = operationType;
            ((INotifyCollectionChanged)wall.Sources).CollectionChanged += OnCollectionChanged;
            SelectedSource = source;
            finallyCloseCommand = closeCommand;
            CloseCommand = new RelayCommand(CloseControlCommand);
            OriginalSourceSize = croppingSnapshotModel.SourceSize;
            BackgroundImage = ConvertSnapshotToImage(croppingSnapshotModel.Snapshot);
            minCropSize = GetMinCroppingSize();
            ValidationNotificationViewModel.Initialize();
            snapFieldHelper.Initialise(this);

            // Crop and Edit both enter cropping mode with init set; any other operation type
            // enters splitting.
            if (IsCropping || IsEditingCrop)
            {
                SwitchToCropping(true);
            }
            else
            {
                SwitchToSplitting();
            }

            MainCropViewModel.Initialise(this, wall);
            StatusBarViewModel.Initialise(this);
            RefreshSnapshotService.Initialise(CloseCommand, this, wall);
            UpdateSnapshotAction = async () => { await OnUpdateSnapshotActionAsync(); };
        }

        /// <summary>
        /// Cancels and disposes the previous token source before creating a new one, so an earlier
        /// refresh still in flight sees cancellation.
        /// </summary>
        private async Task OnUpdateSnapshotActionAsync()
        {
            refreshSnapshotCancellationTokenSource?.Cancel();
            refreshSnapshotCancellationTokenSource?.Dispose();
            refreshSnapshotCancellationTokenSource = new CancellationTokenSource();
            await RefreshSnapshotService.UpdateSnapshotAsync(SelectedSource, refreshSnapshotCancellationTokenSource.Token);
        }

        /// <summary>
        /// Assigning the size runs ResetControl, so the current design model is replaced by a fresh
        /// one built for the new size.
        /// </summary>
        public void UpdateSnapshotModel(CroppingSnapshotModel snapshotModel)
        {
            OriginalSourceSize = snapshotModel.SourceSize;
            BackgroundImage = ConvertSnapshotToImage(snapshotModel.Snapshot);
        }

        public int ScaleStepVertically(double coordinate)
        {
            return snapFieldHelper.ScaleVertically(coordinate);
        }

        public int ScaleStepHorizontally(double coordinate)
        {
            return snapFieldHelper.ScaleHorizontally(coordinate);
        }

        /// <summary>
        /// A null snapshot gives a null background image. The memory stream is disposed as soon as
        /// the utility call returns.
        /// </summary>
        private BitmapImage ConvertSnapshotToImage(byte[] snapshot)
        {
            if (snapshot == null)
            {
                return null;
            }

            using (var memoryStream = new MemoryStream(snapshot))
            {
                return imageUtility.CreateBitmapImageFromMemoryStream(memoryStream);
            }
        }

        /// <summary>
        /// A clash counts only against sources with the same definition type and media location as
        /// the selected source, using exact, case-sensitive name comparison. For example, "Cam-1"
        /// is taken if such a source already has that name, but is free if the only "Cam-1" has a
        /// different location.
        /// </summary>
        public bool IsAliasUnique(string name)
        {
            return !wall.Sources.Any(x => x.SourceDefinitionType == SelectedSource.SourceDefinitionType && x.SourceMediaLocation == SelectedSource.SourceMediaLocation && x.Name == name);
        }

        /// <summary>
        /// Initialise passes init=true to keep Crop or Edit as given. Any other call forces Crop,
        /// so edit mode cannot be re-entered from here.
        /// </summary>
        public void SwitchToCropping(bool init = false)
        {
            ZoomToFit?.Invoke();

            if (!init)
            {
                operationType = SourceEditingOperationType.Crop;
            }

            InitialiseDesignModeCrop(SelectedSource, OriginalSourceSize);
            ResetControl = ResetCroppingControl;
            // Clearing the splitting model raises DesignModeSplittingChanged and PropertyChanged;
            // SplittingTopToolbarViewModel then drops its subscription to the old model.
            DesignModeSplitting = null;
            CommandManager.Reset();
            // The four flags derive from operationType and have no setters of their own, so their
            // notifications must be raised explicitly after the mode changes.
            PropertyChangeOperationState();
        }

        public void SwitchToSplitting()
        {
            ZoomToFit?.Invoke();
            // Unlike cropping, splitting always sets its operation type, because there is only one
            // splitting variant.
            operationType = SourceEditingOperationType.Split;
            InitialiseDesignModeSplitting(SelectedSource, OriginalSourceSize, minCropSize);
            ResetControl = ResetSplittingControl;
            DesignModeCropping = null;
            CommandManager.Reset();
            PropertyChangeOperationState();
        }

        public void SetValidationError(string error)
        {
            ValidationNotificationViewModel.ErrorOccured(error);
        }

        public void SetDisplayMessage(string error)
        {
            ValidationNotificationViewModel.DisplayMessage(error);
        }

        private void CloseControlCommand()
        {
            refreshSnapshotCancellationTokenSource?.Cancel();
            ((INotifyCollectionChanged)wall.Sources).CollectionChanged -= OnCollectionChanged;
            finallyCloseCommand.Execute(null);
        }

        /// <summary>
        /// Only notifications carrying OldItems (removals and replacements) are examined; a Reset
        /// notification has no OldItems and is ignored. Items are matched on SourceDefinitionId,
        /// not on reference.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems == null)
            {
                return;
            }

            foreach (var deletedSource in e.OldItems.Cast<ISourceDefinition>())
            {
                if (deletedSource.SourceDefinitionId == SelectedSource.SourceDefinitionId)
                {
                    // ExtraBody carries the source name that fills the {0} placeholder in the body
                    // text.
                    var systemNotificationInfo = new SystemNotificationInfo
                    {
                        HeaderId = "0122",
                        BodyId = "0123",
                        HeaderDefaultText = "Cropping window has been closed.",
                        BodyDefaultText = "The cropping window have been closed due to the original source '{0}' being delete.",
                        Type = SystemNotificationType.ApplicationError,
                        ExtraBody = new System.Collections.Generic.List<string>{ SelectedSource.Name },
                    };
                    localNotificationService.Show("SystemNotifications", systemNotificationInfo);
                    
                    // CloseCommand runs CloseControlCommand, which unsubscribes this handler
                    // before running the caller's close command.
                    CloseCommand.Execute(null);
                }
            }
        }

        private void ResetCroppingControl()
        {
            InitialiseDesignModeCrop(SelectedSource, OriginalSourceSize);
            ZoomToFit?.Invoke();
        }

        private void ResetSplittingControl()
        {
            InitialiseDesignModeSplitting(SelectedSource, OriginalSourceSize, minCropSize);
            ZoomToFit?.Invoke();
        }

        /// <summary>
        /// Given the shown callers, this runs only while the mode is Crop or Edit, so exactly one
        /// of the two initialisers applies.
        /// </summary>
        private void InitialiseDesignModeCrop(ISourceDefinition source, Size size)
        {
            var designModeCropping = designModeCroppingFunc();

            if (IsCropping)
            {
                designModeCropping.Initialise(size, source);
            }

            if (IsEditingCrop)
            {
                designModeCropping.InitialiseEditMode(size, source);
            }

            DesignModeCropping = designModeCropping;
        }

        /// <summary>
        /// The command manager goes into the splitting model together with the size and minimum
        /// cell size.
        /// </summary>
        private void InitialiseDesignModeSplitting(ISourceDefinition source, Size size, Size minSize)
        {
            var designModeSplitting = designModeSplittingFunc();
            designModeSplitting.Initialise(source, size, minSize, CommandManager);

            DesignModeSplitting = designModeSplitting;
        }

        private Size GetMinCroppingSize()
        {
            return new Size(20, 20);
        }

        [NotifyPropertyChangedInvocator]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// All four flags are raised together because any mode change can alter each of them.
        /// </summary>
        private void PropertyChangeOperationState()
        {
            OnPropertyChanged(nameof(IsCropping));
            OnPropertyChanged(nameof(IsSplitting));
            OnPropertyChanged(nameof(IsEditingCrop));
            OnPropertyChanged(nameof(DisplayCroppingUI));
        }
    }
}

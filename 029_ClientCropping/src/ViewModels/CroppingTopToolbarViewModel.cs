/*
 * Binds the cropping toolbar's position, size, name and aspect-ratio controls to the
 * DesignModeCropping object held by an ICroppingContext, and sends the finished crop to the wall
 * server. Initialise must run before most properties are read, because their getters and setters
 * go through the context. Initialise wires change events from the context and from the current
 * cropping object, then fills the ratio list. Edits to X, Y, Width and Height become
 * ResizeMoveCommand objects run through the context's command manager, and rejected edits are
 * shown through the context's validation display. ApplyCrop creates a new cropped source when the
 * context is cropping, and otherwise updates the selected source's crop.
 */
namespace Client.Cropping.ViewModels
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using global::Core.Language.Interface.Language;
    using global::Core.Utility;
    using Exception;
    using Models;
    using Mvvm;
    using Mvvm.Commands;
    using WallController;

    /// <summary>
    ///     The ViewModel for the top toolbar located in the Cropping UI.
    /// </summary>
    public class CroppingTopToolbarViewModel : ViewModelBase, ICroppingTopToolbarViewModel
    {
        /// <summary>
        /// Used for every user-facing text here, passed a section, a key and a default English
        /// text, with optional format arguments.
        /// </summary>
        private readonly ITranslate translate;

        /// <summary>
        /// Set in Initialise; it supplies the cropping object, step snapping, validation and
        /// message display, and the close command.
        /// </summary>
        private ICroppingContext croppingContext;

        private ICommand applyCropCommand;

        /// <summary>
        /// Taken from the context in Initialise; every resize and move goes through it.
        /// </summary>
        private Common.Commands.ICommandManager commandManager;

        /// <summary>
        /// The cropping object this instance is currently subscribed to, kept so
        /// RefreshCroppingState can unsubscribe from it when the context swaps in a new one.
        /// </summary>
        private DesignModeCropping designModeCropping;

        /// <summary>
        /// Comes from the wall's connection; used only by ApplyCrop for the add and update calls.
        /// </summary>
        private ServiceReference.IServiceProxy serviceProxy;

        /// <summary>
        ///     Initialises a new instance of the <see cref="CroppingTopToolbarViewModel" /> class.
        /// </summary>
        /// <param name="translate">The translate.</param>
        public CroppingTopToolbarViewModel(ITranslate translate)
        {
            this.translate = translate;
            // Created once so bindings keep the same collection; PopulateRatioModelList clears and
            // refills it in place.
            this.RatioOptions = new ObservableCollection<RatioModel>();
        }

        /// <summary>
        ///     Gets or sets the X co-ord of the Selection Area.
        /// </summary>
        public int X
        {
            // Reads 0 while the context has no cropping object.
            get => this.croppingContext.DesignModeCropping?.X ?? 0;
            set
            {
                // The value is snapped to the horizontal step before the move command runs; the
                // notification is raised even if the command is rejected, so the view re-reads the
                // stored X.
                this.ExecuteResizeCommand(x: this.croppingContext.ScaleStepHorizontally(value));
                this.OnPropertyChanged(nameof(this.X));
            }
        }

        /// <summary>
        ///     Gets or sets the Y co-ordinate of the Selection Area.
        /// </summary>
        public int Y
        {
            get => this.croppingContext.DesignModeCropping?.Y ?? 0;
            set
            {
                this.ExecuteResizeCommand(y: this.croppingContext.ScaleStepVertically(value));
                this.OnPropertyChanged(nameof(this.Y));
            }
        }

        /// <summary>
        ///     Gets or sets the height of the Selection Area.
        /// </summary>
        public int Height
        {
            get => this.croppingContext.DesignModeCropping?.Height ?? 0;
            set
            {
                // With the lock on, both sides change in one command so the shape holds.
                if (this.IsAspectRatioLocked)
                {
                    // Width follows height times the ratio, e.g. height 900 with 16:9 gives 1600,
                    // and 901 gives 1601.77, cut to 1601 before snapping.
                    var widthLink = value * this.SelectedRatioModel.RatioFactor;
                    this.ExecuteResizeCommand(
                        height: this.croppingContext.ScaleStepVertically(value),
                        width: this.croppingContext.ScaleStepHorizontally((int)widthLink));
                }
                else
                {
                    this.ExecuteResizeCommand(height: this.croppingContext.ScaleStepVertically(value));
                }

                this.OnPropertyChanged(nameof(this.Height));
            }
        }

        /// <summary>
        ///     Gets or sets the width of the selection area
        /// </summary>
        public int Width
        {
            get => this.croppingContext.DesignModeCropping?.Width ?? 0;
            set
            {
                if (this.IsAspectRatioLocked)
                {
                    // Height follows width divided by the ratio, e.g. width 1600 at 16:9 gives
                    // 900; the result is cut to an int and then snapped.
                    var heightLink = value / this.SelectedRatioModel.RatioFactor;
                    this.ExecuteResizeCommand(
                        height: this.croppingContext.ScaleStepVertically((int)heightLink),
                        width: this.croppingContext.ScaleStepHorizontally(value));
                }
                else
                {
                    this.ExecuteResizeCommand(width: this.croppingContext.ScaleStepHorizontally(value));
                }

                this.OnPropertyChanged(nameof(this.Width));
            }
        }

        /// <summary>
        ///     Gets the horizontal step.
        /// </summary>
        public int HorizontalStep => this.croppingContext?.DesignModeCropping?.HorizontalStep ?? 1;

        /// <summary>
        ///     Gets the vertical step.
        /// </summary>
        public int VerticalStep => this.croppingContext?.DesignModeCropping?.VerticalStep ?? 1;

        /// <summary>
        /// Gets or sets the name of the crop.
        /// </summary>
        public string CropName
        {
            get => this.croppingContext.DesignModeCropping?.CropName ?? string.Empty;
            set
            {
                // Returns early on an unchanged name so no redundant notification is raised.
                if (this.croppingContext.DesignModeCropping.CropName == value)
                {
                    return;
                }

                this.croppingContext.DesignModeCropping.CropName = value;
                this.OnPropertyChanged(nameof(this.CropName));
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether aspect ratio is locked.
        /// </summary>
        public bool IsAspectRatioLocked
        {
            get => this.croppingContext.DesignModeCropping?.IsAspectRatioLocked ?? false;
            set
            {
                // The flag is stored on the cropping object before the ratio selection is
                // adjusted.
                this.croppingContext.DesignModeCropping.IsAspectRatioLocked = value;
                if (!value)
                {
                    // Unlocking moves the selection to the Custom entry, whose setter recomputes
                    // its ratio from the current size.
                    this.SelectedRatioModel = this.RatioOptions.FirstOrDefault(x => x.IsCustom);
                    this.OnPropertyChanged(nameof(this.IsAspectRatioLocked));
                    return;
                }

                // Locking while Custom is selected captures the current shape, e.g. 1200 × 800
                // stores 1.5, so later resizes keep it.
                if (this.SelectedRatioModel.IsCustom)
                {
                    this.SelectedRatioModel.UpdateRatio((double)this.Width / this.Height);
                }

                this.OnPropertyChanged(nameof(this.IsAspectRatioLocked));
            }
        }

        /// <summary>
        ///     Gets the apply crop command.
        /// </summary>
        /// <value>The apply crop command.</value>
        public ICommand ApplyCropCommand
        {
            // Created on first read and reused afterwards.
            get => this.applyCropCommand ?? (this.applyCropCommand = new RelayCommand(async() => await this.ApplyCrop()));
        }

        /// <summary>
        ///     Gets the close control command from the cropping config.
        /// </summary>
        /// <value>The close control command.</value>
        public ICommand CloseControlCommand => this.croppingContext.CloseCommand;

        /// <summary>
        ///     Gets the ratio options available for dictating aspect ratio during cropping.
        /// </summary>
        public ObservableCollection<RatioModel> RatioOptions { get; }

        /// <summary>
        ///     Gets or sets the ratio model which denotes the current defined cropping and master aspect ratio.
        /// </summary>
        public RatioModel SelectedRatioModel
        {
            // The selection lives on the cropping object, so it follows a replaced cropping object
            // after RefreshCroppingState.
            get => this.croppingContext.DesignModeCropping?.CurrentRatioModel;
            set
            {
                // A null selection is ignored, e.g. when no Custom entry is found.
                if (value == null)
                {
                    return;
                }

                // Custom takes its ratio from the current width and height and is stored without
                // resizing the region.
                if (value.IsCustom)
                {
                    value.UpdateRatio((double)this.Width / this.Height);
                    this.croppingContext.DesignModeCropping.CurrentRatioModel = value;
                    this.OnPropertyChanged(nameof(this.SelectedRatioModel));
                    return;
                }

                // A preset first resizes the region toward its ratio; that step may turn the lock
                // on, or turn it off when the ratio cannot fit.
                this.AdjustSizeToNewRatio(value);
                // The preset is stored and announced only if the lock is on after the adjustment.
                if (!this.IsAspectRatioLocked)
                {
                    return;
                }

                this.croppingContext.DesignModeCropping.CurrentRatioModel = value;
                this.OnPropertyChanged(nameof(this.SelectedRatioModel));
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this is an edit mode.
        /// </summary>
        public bool IsEditMode { get; private set; }

        /// <summary>
        ///     Initialises the specified context.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="wall">The wall.</param>
        public void Initialise(ICroppingContext context, IWall wall)
        {
            // Both arguments are required.
            ValueGuard.ThrowIfNull(wall, nameof(wall));
            ValueGuard.ThrowIfNull(context, nameof(context));

            this.croppingContext = context;
            this.commandManager = this.croppingContext.CommandManager;
            // Assigned before RefreshCroppingState, whose unsubscribe then targets this object;
            // removing a handler that was never added has no effect, and it is then subscribed.
            this.designModeCropping = this.croppingContext.DesignModeCropping;
            // A new cropping object on the context triggers RefreshCroppingState.
            this.croppingContext.PropertyChanged += this.EditorContextOnPropertyChanged;
            this.serviceProxy = wall.Connection.ServiceInstance;
            this.IsEditMode = context.IsEditingCrop;
            this.OnPropertyChanged(nameof(this.IsEditMode));
            this.RefreshCroppingState();
            // When a cropping object exists, RefreshCroppingState has already filled the list;
            // refilling clears it first, so entries are not duplicated.
            this.PopulateRatioModelList();
        }

        /// <summary>
        /// Packs the requested changes into one ResizeMoveCommand for the current cropping object;
        /// arguments not given are passed as null.
        /// </summary>
        private void ExecuteResizeCommand(
            int? x = null,
            int? y = null,
            int? width = null,
            int? height = null,
            bool? isAspectRatioLocked = null,
            RatioModel ratioModel = null)
        {
            var command =
                new Commands.ResizeMoveCommand(
                    this.croppingContext.DesignModeCropping,
                    x,
                    y,
                    width,
                    height,
                    isAspectRatioLocked,
                    ratioModel);
            // Only InvalidCroppingOperationException is handled here; other exceptions reach the
            // caller.
            try
            {
                this.commandManager.ExecuteCommand(command);
            }
            catch (InvalidCroppingOperationException ex)
            {
                // A rejection with an empty message is dropped without showing an error.
                if (ex.Message == string.Empty)
                {
                    return;
                }

                this.croppingContext.SetValidationError(ex.Message);
            }
        }

        /// <summary>
        /// The create path requires a non-blank, unique name, adds the crop, shows a success
        /// message and resets the control; the edit path sends an update for the selected source
        /// and closes.
        /// </summary>
        private async Task ApplyCrop()
        {
            if (this.croppingContext.IsCropping)
            {
                if (string.IsNullOrWhiteSpace(this.croppingContext.DesignModeCropping.CropName))
                {
                    this.croppingContext.SetValidationError(this.translate.Element("CroppingControl", "0054", "Cropping name can't be blank."));
                    return;
                }

                // A name already used in the source list blocks the request, and the name is shown
                // in the error.
                if (!this.croppingContext.IsAliasUnique(this.croppingContext.DesignModeCropping.CropName))
                {
                    this.croppingContext.SetValidationError(this.translate.Element("CroppingControl", "0042",
                        "Failed to apply crop, as name '{0}' already exists in source list.", this.croppingContext.DesignModeCropping.CropName));
                    return;
                }

                var existingCropping = this.CreateAddNewCropSourceDefinitionRequest(this.croppingContext.DesignModeCropping.CropName,
                    new System.Drawing.Rectangle(
                        this.croppingContext.DesignModeCropping.X,
                        this.croppingContext.DesignModeCropping.Y,
                        this.croppingContext.DesignModeCropping.Width,
                        this.croppingContext.DesignModeCropping.Height));
                // Awaited before the success message, so the message and reset follow only a call
                // that completes without throwing.
                await this.serviceProxy.AddNewCropSourceAsync(existingCropping);

                this.croppingContext.SetDisplayMessage(this.translate.Element("CroppingControl", "0044", "Successfully created cropped source."));

                this.croppingContext.ResetControl();
                return;
            }

            // Editing an existing crop: no name checks, just the work-area size and the current
            // rectangle.
            var updateRequest = new ServiceReference
                .WebAPI
                .WallServer
                .UpdateCropSourceDefinitionRequest
            {
                OriginalSourceSize = new ServiceReference.WebAPI.WallServer.SizeDto
                {
                    Width = this.croppingContext.WorkAreaWidth,
                    Height = this.croppingContext.WorkAreaHeight
                },
                CropArea = new ServiceReference.WebAPI.WallServer.RectangleDto
                {
                    Height = this.croppingContext.DesignModeCropping.Height,
                    Width = this.croppingContext.DesignModeCropping.Width,
                    X = this.croppingContext.DesignModeCropping.X,
                    Y = this.croppingContext.DesignModeCropping.Y
                }
            };

            await this.serviceProxy.UpdateCropDefinitionAsync(
                this.croppingContext.SelectedSource.SourceDefinitionId,
                updateRequest);

            // The control closes only after the update call has completed.
            this.croppingContext.CloseCommand.Execute(null);
        }

        /// <summary>
        /// Copies the rectangle into the request field by field, with the work-area size as the
        /// parent size and the selected source as the parent.
        /// </summary>
        private ServiceReference.WebAPI
                .WallServer.AddNewCropSourceDefinitionRequest
            CreateAddNewCropSourceDefinitionRequest(string name, System.Drawing.Rectangle cropArea)
        {
            return
                new ServiceReference.WebAPI
                    .WallServer.AddNewCropSourceDefinitionRequest
                    {
                        SourceDefinitionName = name,
                        CropArea =
                            new ServiceReference.WebAPI
                                .WallServer.RectangleDto
                            {
                                Height = cropArea.Height,
                                Width = cropArea.Width,
                                X = cropArea.X,
                                Y = cropArea.Y
                            },
                        ParentSourceSize =
                            new ServiceReference.WebAPI
                                .WallServer.SizeDto
                            {
                                Width = this.croppingContext
                                    .WorkAreaWidth,
                                Height =
                                    this.croppingContext
                                        .WorkAreaHeight
                            },
                        ParentSourceDefinitionId = this.croppingContext.SelectedSource.SourceDefinitionId
                    };
        }

        /// <summary>
        /// Moves the subscription from the old cropping object to the context's current one, then
        /// notifies every bound property so the view re-reads them.
        /// </summary>
        private void RefreshCroppingState()
        {
            if (this.designModeCropping != null)
            {
                this.designModeCropping.PropertyChanged -= this.DesignModeWallOnPropertyChanged;
            }

            this.designModeCropping = this.croppingContext.DesignModeCropping;
            if (this.designModeCropping != null)
            {
                this.designModeCropping.PropertyChanged += this.DesignModeWallOnPropertyChanged;
                // A new cropping object gets a fresh ratio list, which selects Custom and clears
                // the lock.
                this.PopulateRatioModelList();
            }

            // Raised even when there is no cropping object; the getters then give 0, an empty name
            // and false.
            this.OnPropertyChanged(nameof(this.X));
            this.OnPropertyChanged(nameof(this.Y));
            this.OnPropertyChanged(nameof(this.Width));
            this.OnPropertyChanged(nameof(this.Height));
            this.OnPropertyChanged(nameof(this.CropName));
            this.OnPropertyChanged(nameof(this.IsAspectRatioLocked));
            this.OnPropertyChanged(nameof(this.SelectedRatioModel));
        }

        /// <summary>
        /// Only replacement of the cropping object is acted on; other context changes are ignored.
        /// </summary>
        private void EditorContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ICroppingContext.DesignModeCropping):
                    this.RefreshCroppingState();
                    break;
            }
        }

        /// <summary>
        /// Re-raises cropping object changes under this view model's names; CurrentRatioModel maps
        /// to SelectedRatioModel, and other names are ignored.
        /// </summary>
        private void DesignModeWallOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(DesignModeCropping.X):
                    this.OnPropertyChanged(nameof(this.X));
                    break;
                case nameof(DesignModeCropping.Y):
                    this.OnPropertyChanged(nameof(this.Y));
                    break;
                case nameof(DesignModeCropping.Width):
                    this.OnPropertyChanged(nameof(this.Width));
                    break;
                case nameof(DesignModeCropping.Height):
                    this.OnPropertyChanged(nameof(this.Height));
                    break;
                case nameof(DesignModeCropping.CropName):
                    this.OnPropertyChanged(nameof(this.CropName));
                    break;
                case nameof(DesignModeCropping.CurrentRatioModel):
                    this.OnPropertyChanged(nameof(this.SelectedRatioModel));
                    break;
                case nameof(DesignModeCropping.IsAspectRatioLocked):
                    this.OnPropertyChanged(nameof(this.IsAspectRatioLocked));
                    break;
            }
        }

        /// <summary>
        /// Custom comes first with a placeholder factor of 1; each preset's factor is width over
        /// height, e.g. 4 : 3 is 1.333.
        /// </summary>
        private void PopulateRatioModelList()
        {
            this.RatioOptions.Clear();
            this.RatioOptions.Add(new RatioModel(this.translate.Element(
                "CroppingControl",
                "0036",
                "Custom"), 1d)
            { IsCustom = true });
            this.RatioOptions.Add(new RatioModel("16 : 9", 16d / 9d));
            this.RatioOptions.Add(new RatioModel("5 : 4", 1.25d));
            this.RatioOptions.Add(new RatioModel("4 : 3", 4d / 3d));
            this.RatioOptions.Add(new RatioModel("3 : 2", 1.5d));
            this.RatioOptions.Add(new RatioModel("3 : 1", 3d));
            this.RatioOptions.Add(new RatioModel("2 : 1", 2d));
            this.RatioOptions.Add(new RatioModel("2.35 : 1", 2.35d));
            this.RatioOptions.Add(new RatioModel("2.39 : 1", 2.39d));
            this.RatioOptions.Add(new RatioModel("2.4 : 1", 2.4d));
            this.RatioOptions.Add(new RatioModel("1.85 : 1", 1.85d));

            // Selecting Custom through the setter recomputes its factor from the current size.
            this.SelectedRatioModel = this.RatioOptions.FirstOrDefault(x => x.IsCustom);
            // Also goes through the setter, which selects Custom again and raises the change.
            this.IsAspectRatioLocked = false;
        }

        /// <summary>
        /// Works out two candidates, a width matching the current height and a height matching the
        /// current width, each snapped and validated, and then resizes according to which of them
        /// fit.
        /// </summary>
        private void AdjustSizeToNewRatio(RatioModel ratioModel)
        {
            var newWidth = this.croppingContext.ScaleStepHorizontally(this.Height * ratioModel.RatioFactor);
            var newHeight = this.croppingContext.ScaleStepVertically(this.Width / ratioModel.RatioFactor);

            var newWidthValid = this.croppingContext.DesignModeCropping.IsWidthValid(newWidth);
            var newHeightValid = this.croppingContext.DesignModeCropping.IsHeightValid(newHeight);

            // When both fit, only a shrinking side is applied, so the region fits inside its old
            // bounds: 1000 × 1000 at 16:9 gives candidates of about 1778 wide and 562 high, so
            // only the height shrinks.
            if (newHeightValid && newWidthValid)
            {
                if (newWidth < this.Width)
                {
                    this.ExecuteResizeCommand(width: newWidth, isAspectRatioLocked: true, ratioModel: ratioModel);
                }

                if (newHeight < this.Height)
                {
                    this.ExecuteResizeCommand(height: newHeight, isAspectRatioLocked: true, ratioModel: ratioModel);
                }

                // Width and Height are read again after the resizes; the lock is set here only
                // when both candidates match the current size, e.g. a region already at that
                // ratio.
                if (Math.Abs(newWidth - this.Width) < 0.001 && Math.Abs(newHeight - this.Height) < 0.001)
                {
                    this.IsAspectRatioLocked = true;
                }
            }
            else if (!newHeightValid && newWidthValid)
            {
                this.ExecuteResizeCommand(width: newWidth, isAspectRatioLocked: true, ratioModel: ratioModel);
            }
            else if (!newWidthValid && newHeightValid)
            {
                this.ExecuteResizeCommand(height: newHeight, isAspectRatioLocked: true, ratioModel: ratioModel);
            }
            else
            {
                // Neither candidate fits; clearing the lock through the setter also moves the
                // selection back to Custom.
                this.croppingContext.SetValidationError(this.translate.Element(
                    "CroppingControl",
                    "0037",
                    "Aspect Ratio could not be applied to current cropping region. Please move the rectangle away from the edge of the source and try again."));

                // Fallback value
                this.IsAspectRatioLocked = false;
            }
        }
    }
}

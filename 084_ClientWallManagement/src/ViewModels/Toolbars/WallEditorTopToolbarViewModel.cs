using System.Collections.Generic;
using Core.Language.Interface.Language;
using Core.Utility.Extensions;
using Shared.Data.Enums;
using Client.Common;
using Client.Common.Commands;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.Domain.Models;
using Client.WallManagement.Commands.DesignModeWall;
using Client.WallManagement.Exceptions;
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels.Toolbars
{
    public class WallEditorTopToolbarViewModel : ViewModelBase, IWallEditorTopToolbarViewModel
    {
        /// <summary>
        /// Dummy Display Group to represent no DisplayGroup
        /// </summary>
        private readonly DisplayGroup dummyNoneDisplayGroup;

        /// <summary>
        /// The snaps overlays manager.
        /// </summary>
        private ISnapsOverlaysManager snapsOverlaysManager;

        /// <summary>
        /// The currently selected DesignModeWall.
        /// </summary>
        private IDesignModeWall designModeWall;

        /// <summary>
        /// The EditorContext.
        /// </summary>
        private IEditorContext editorContext;

        /// <summary>
        /// The command manager
        /// </summary>
        private ICommandManager commandManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="WallEditorTopToolbarViewModel"/> class.
        /// </summary>
        public WallEditorTopToolbarViewModel(ITranslate translate)
        {
            this.dummyNoneDisplayGroup = new DisplayGroup { Name = translate.Application("0026", "None") };
        }

        /// <summary>
        /// Gets or sets whether the DisplayGroups overlay is enabled.
        /// </summary>
        public bool DisplayGroupsOverlayEnabled
        {
            get
            {
                return this.snapsOverlaysManager.DisplayGroupsOverlayEnabled;
            }

            set
            {
                this.snapsOverlaysManager.DisplayGroupsOverlayEnabled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the Walls overlay is enabled.
        /// </summary>
        public bool WallsOverlayEnabled
        {
            get
            {
                return this.snapsOverlaysManager.WallsOverlayEnabled;
            }

            set
            {
                this.snapsOverlaysManager.WallsOverlayEnabled = value;
            }
        }

        /// <summary>
        /// Gets the WallEditWallControlsVisible.
        /// </summary>
        public bool EditWallControlsVisible => this.editorContext.DesignModeWall != null;

        /// <summary>
        /// Gets or sets the X.
        /// </summary>
        public int X
        {
            get
            {
                return this.editorContext.DesignModeWall?.X ?? 0;
            }

            set
            {
                ExecuteResizeCommand(x: value);
                OnPropertyChanged(nameof(X));
            }
        }

        /// <summary>
        /// Gets or sets the Y.
        /// </summary>
        public int Y
        {
            get
            {
                return this.editorContext.DesignModeWall?.Y ?? 0;
            }

            set
            {
                ExecuteResizeCommand(y: value);
                OnPropertyChanged(nameof(Y));
            }
        }

        /// <summary>
        /// Gets or sets the Height.
        /// </summary>
        public int Height
        {
            get
            {
                return this.editorContext.DesignModeWall?.Height ?? 0;
            }

            set
            {
                ExecuteResizeCommand(height: value);
                OnPropertyChanged(nameof(Height));
            }
        }

        /// <summary>
        /// Gets or sets the Width.
        /// </summary>
        public int Width
        {
            get
            {
                return this.editorContext.DesignModeWall?.Width ?? 0;
            }

            set
            {
                ExecuteResizeCommand(width: value);
                OnPropertyChanged(nameof(Width));
            }
        }

        /// <summary>
        /// Gets or sets the SnapToGridFrequency.
        /// </summary>
        public int SnapToGridFrequency
        {
            get
            {
                return this.editorContext.SnapField.SnapToGridFrequency;
            }
            set
            {
                this.editorContext.SnapField.SnapToGridFrequency = value;
                OnPropertyChanged(nameof(SnapToGridFrequency));
            }
        }


        /// <summary>
        /// Gets or sets the DisplayGroup.
        /// </summary>
        public DisplayGroup DisplayGroup
        {
            get
            {
                return this.editorContext.DesignModeWall?.DisplayGroup ?? this.dummyNoneDisplayGroup;
            }
            set
            {
                ExecuteSetDisplayGroupCommand(value);
                OnPropertyChanged(nameof(DisplayGroup));
            }
        }

        /// <summary>
        /// Gets the DisplayGroups.
        /// </summary>
        public List<DisplayGroup> DisplayGroups { get; private set; }

        /// <summary>
        /// Gets whether is edit mode
        /// </summary>
        public bool IsEditMode => this.editorContext?.IsEditMode ?? false;

        /// <summary>
        /// Initialise the ViewModel.
        /// </summary>
        /// <param name="editorContext">The editor context.</param>
        public void Initialise(IEditorContext editorContext)
        {
            this.editorContext = editorContext;
            this.editorContext.PropertyChanged += this.EditorContextOnPropertyChanged;
            this.editorContext.SnapField.PropertyChanged += this.SnapFieldOnPropertyChanged;
            this.designModeWall = this.editorContext.DesignModeWall;
            if (this.designModeWall != null)
                this.designModeWall.PropertyChanged += this.DesignModeWallOnPropertyChanged;
            OnPropertyChanged(nameof(IsEditMode));

            this.snapsOverlaysManager = editorContext.SnapsOverlaysManager;
            this.snapsOverlaysManager.PropertyChanged += this.SnapsOverlaysManagerOnPropertyChanged;

            DisplayGroups = this.editorContext.ServerTopology.DisplayGroups;
            DisplayGroups.Insert(0, this.dummyNoneDisplayGroup);

            commandManager = editorContext.CommandManager;
        }

        /// <summary>
        /// Clean up anything which needs cleaning
        /// </summary>
        public void Cleanup()
        {
            this.editorContext.PropertyChanged -= this.EditorContextOnPropertyChanged;
            this.editorContext.SnapField.PropertyChanged -= this.SnapFieldOnPropertyChanged;
            this.snapsOverlaysManager.PropertyChanged -= this.SnapsOverlaysManagerOnPropertyChanged;
            if (this.designModeWall != null)
                this.designModeWall.PropertyChanged -= this.DesignModeWallOnPropertyChanged;

            this.editorContext = null;
        }

        /// <summary>
        /// Execute the Resize Command.
        /// </summary>
        /// <param name="x">The new X Value of the wall</param>
        /// <param name="y">The new Y Value of the wall</param>
        /// <param name="width">The new Width of the wall</param>
        /// <param name="height">The new Height of the wall</param>
        private void ExecuteResizeCommand(int? x = null, int? y = null, int? width = null, int? height = null)
        {
            var resizeCommand = new ResizeMoveCommand(designModeWall, x, y, width, height);
            try
            {
                //execute it to perform the resize
                commandManager.ExecuteCommand(resizeCommand);
            }
            catch (InvalidWallOperationException)
            {
            }
        }

        /// <summary>
        /// Executes a command to set the display group.
        /// </summary>
        /// <param name="displayGroup">The display group.</param>
        private void ExecuteSetDisplayGroupCommand(DisplayGroup displayGroup)
        {
            DisplayGroup freshDisplayGroup = ReferenceEquals(displayGroup, this.dummyNoneDisplayGroup) ? null : displayGroup;
            var command = new SetDisplayGroupCommand(designModeWall, freshDisplayGroup);
            commandManager.ExecuteCommand(command);
        }

        /// <summary>
        /// Called when a property has changed on the editor context.
        /// </summary>
        /// <param name="sender">The view model.</param>
        /// <param name="e">The event data.</param>
        private void EditorContextOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IEditorContext.IsEditMode):
                    OnPropertyChanged(nameof(IsEditMode));
                    break;
                case nameof(IEditorContext.DesignModeWall):
                    if (designModeWall != null)
                        designModeWall.PropertyChanged -= DesignModeWallOnPropertyChanged;
                    designModeWall = editorContext.DesignModeWall;
                    if (designModeWall != null)
                        designModeWall.PropertyChanged += DesignModeWallOnPropertyChanged;

                    OnPropertyChanged(nameof(X));
                    OnPropertyChanged(nameof(Y));
                    OnPropertyChanged(nameof(Width));
                    OnPropertyChanged(nameof(Height));
                    OnPropertyChanged(nameof(DisplayGroup));
                    OnPropertyChanged(nameof(EditWallControlsVisible));
                    break;
            }
        }

        /// <summary>
        /// Called when a property has changed on the selected design mode wall.
        /// </summary>
        /// <param name="sender">The view model.</param>
        /// <param name="e">The event data.</param>
        private void DesignModeWallOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IDesignModeWall.X):
                    OnPropertyChanged(nameof(X));
                    break;
                case nameof(IDesignModeWall.Y):
                    OnPropertyChanged(nameof(Y));
                    break;
                case nameof(IDesignModeWall.Width):
                    OnPropertyChanged(nameof(Width));
                    break;
                case nameof(IDesignModeWall.Height):
                    OnPropertyChanged(nameof(Height));
                    break;
                case nameof(IDesignModeWall.DisplayGroup):
                    OnPropertyChanged(nameof(DisplayGroup));
                    break;
            }
        }

        /// <summary>
        /// Called when a property has changed on snaps overlays manager.
        /// </summary>
        /// <param name="sender">The view model.</param>
        /// <param name="e">The event data.</param>
        private void SnapsOverlaysManagerOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ISnapsOverlaysManager.DisplayGroupsOverlayEnabled):
                    OnPropertyChanged(nameof(DisplayGroupsOverlayEnabled));
                    break;
                case nameof(ISnapsOverlaysManager.WallsOverlayEnabled):
                    OnPropertyChanged(nameof(WallsOverlayEnabled));
                    break;
            }
        }

        /// <summary>
        /// Called when a property has changed on the snap field.
        /// </summary>
        /// <param name="sender">The view model.</param>
        /// <param name="e">The event data.</param>
        private void SnapFieldOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ISnapField.SnapToGridFrequency):
                    OnPropertyChanged(nameof(SnapToGridFrequency));
                    break;
            }
        }
    }
}

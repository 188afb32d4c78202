using System.ComponentModel;
using Client.Mvvm;
using Client.Mvvm.Commands;
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels.Toolbars
{
    /// <summary>
    /// Defines the <see cref="WallEditorSideToolbarViewModel" />.
    /// </summary>
    public class WallEditorSideToolbarViewModel : ViewModelBase, IWallEditorSideToolbarViewModel
    {
        private IEditorContext editorContext;

        private ISnapsOverlaysManager snapsOverlaysManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="WallEditorSideToolbarViewModel"/> class.
        /// </summary>
        public WallEditorSideToolbarViewModel()
        {
            DeselectWallCommand = new RelayCommand(OnDeselectWallCommand);
            RecenterViewCommand = new RelayCommand(OnRecenterViewCommand);
            UndoCommand = new RelayCommand(() =>
            {
                editorContext.CommandManager.Undo(1);
            }, () => editorContext?.CommandManager.UndoAvailable ?? false);
            RedoCommand = new RelayCommand(() =>
            {
                editorContext.CommandManager.Redo(1);
            }, () => editorContext?.CommandManager.RedoAvailable ?? false);
        }

        public RelayCommand DeselectWallCommand { get; }

        public RelayCommand RecenterViewCommand { get; }

        /// <summary>
        /// Gets the undo command.
        /// </summary>
        public RelayCommand UndoCommand { get; private set; }

        /// <summary>
        /// Gets the redo command.
        /// </summary>
        public RelayCommand RedoCommand { get; private set; }

        /// <summary>
        /// Gets or sets a value indicating whether <see cref="IEditorContext"/> <see cref="Wall"/> instance will adjust to walls.
        /// </summary>
        public bool SnapToWallsEnabled
        {
            get => snapsOverlaysManager.SnapToWallsEnabled;

            set => snapsOverlaysManager.SetSnapToWalls(value);
        }

        public bool SnapToWallsButtonEnabled => snapsOverlaysManager.WallsOverlayEnabled;

        /// <summary>
        /// Gets or sets a value indicating whether a <see cref="IEditorContext "/> <see cref="Wall"/> instance will adjust to screens.
        /// </summary>
        public bool SnapToScreensEnabled
        {
            get => snapsOverlaysManager.SnapToScreensEnabled;

            set => snapsOverlaysManager.SnapToScreensEnabled = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether a <see cref="IEditorContext "/> <see cref="Wall"/> instance will adjust to display groups.
        /// </summary>
        public bool SnapToDisplayGroupsEnabled
        {
            get => snapsOverlaysManager.SnapToDisplayGroupsEnabled;

            set => snapsOverlaysManager.SetSnapToDisplayGroups(value);
        }

        public bool SnapToDisplayGroupsButtonEnabled => snapsOverlaysManager.DisplayGroupsOverlayEnabled;

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="IEditorContext "/> <see cref="Wall"/> instance will adjust to the grid.
        /// </summary>
        public bool SnapToGridEnabled
        {
            get => snapsOverlaysManager.SnapToGridEnabled;

            set => snapsOverlaysManager.SetSnapToGrid(value);
        }
        public bool IsEditMode => editorContext?.IsEditMode ?? false;

        /// <summary>
        /// Initializes the instance of <see cref="WallEditorSideToolbarViewModel"/> class.
        /// </summary>
        /// <param name="editorContext">
        /// The instance of <see cref="IEditorContext"/>.
        /// </param>
        public void Initialise(IEditorContext editorContext)
        {
            this.editorContext = editorContext;

            this.editorContext.PropertyChanged += EditorContextOnPropertyChanged;

            OnPropertyChanged(nameof(IsEditMode));

            snapsOverlaysManager = editorContext.SnapsOverlaysManager;
            snapsOverlaysManager.PropertyChanged += SnapsOverlaysManagerOnPropertyChanged;
        }

        public void Cleanup()
        {
            editorContext.PropertyChanged -= EditorContextOnPropertyChanged;
            snapsOverlaysManager.PropertyChanged -= SnapsOverlaysManagerOnPropertyChanged;
            editorContext = null;
            snapsOverlaysManager = null;
        }

        private void EditorContextOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IEditorContext.IsEditMode))
            {
                OnPropertyChanged(nameof(IsEditMode));
            }
        }

        private void OnDeselectWallCommand()
        {
            editorContext.DesignModeWall = null;
        }

        private void OnRecenterViewCommand()
        {
            editorContext.ZoomToFit.Invoke();
        }

        private void SnapsOverlaysManagerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(ISnapsOverlaysManager.SnapToWallsEnabled):
                    OnPropertyChanged(nameof(SnapToWallsEnabled));
                    break;
                case nameof(ISnapsOverlaysManager.WallsOverlayEnabled):
                    OnPropertyChanged(nameof(SnapToWallsButtonEnabled));
                    break;
                case nameof(ISnapsOverlaysManager.SnapToScreensEnabled):
                    OnPropertyChanged(nameof(SnapToScreensEnabled));
                    break;
                case nameof(ISnapsOverlaysManager.SnapToDisplayGroupsEnabled):
                    OnPropertyChanged(nameof(SnapToDisplayGroupsEnabled));
                    break;
                case nameof(ISnapsOverlaysManager.DisplayGroupsOverlayEnabled):
                    OnPropertyChanged(nameof(SnapToDisplayGroupsButtonEnabled));
                    break;
                case nameof(ISnapsOverlaysManager.SnapToGridEnabled):
                    OnPropertyChanged(nameof(SnapToGridEnabled));
                    break;
            }
        }
    }
}

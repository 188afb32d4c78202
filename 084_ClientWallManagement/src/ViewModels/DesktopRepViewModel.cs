/*
 * Keeps the desktop representation's bindings in step with a shared editor context: it exposes
 * that context's topology, walls, snap settings and overlay switches as flat properties and
 * re-raises change notifications when the underlying objects change. Initialise must run before
 * most getters are read, because they dereference the context or the overlay manager that it sets
 * up. The handlers turn context, snap-field, overlay-manager and wall-collection events into
 * PropertyChanged for the derived properties that depend on them. Entering or leaving design mode
 * also creates or discards the wall settings view model, which the view binds to.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Client.Common.ViewModels;
using Client.Domain.Models;
using Client.Mvvm;
using Client.WallManagement.Enums;
using Client.WallManagement.Models;

namespace Client.WallManagement.ViewModels
{
    internal sealed class DesktopRepViewModel : ViewModelBase, IDesktopRepViewModel
    {
        /// <summary>
        /// Factory that is called once each time a design-mode wall is set, so each design session
        /// gets a new settings view model and not a reused one.
        /// </summary>
        private readonly Func<IWallSettingsViewModel> wallSettingsViewModelFunc;
        private IEditorContext editorContext;
        private ISnapsOverlaysManager snapsOverlaysManager;
        private IWallSettingsViewModel wallSettingsViewModel;

        public DesktopRepViewModel(Func<IWallSettingsViewModel> wallSettingsViewModelFunc, IZoomScalingControlsViewModel zoomScalingControlsViewModel)
        {
            ZoomScalingControlsViewModel = zoomScalingControlsViewModel;
            this.wallSettingsViewModelFunc = wallSettingsViewModelFunc;
        }

        public IZoomScalingControlsViewModel ZoomScalingControlsViewModel { get; }

        public IEditorContext EditorContext
        {
            get => editorContext;

            private set
            {
                editorContext = value;
                OnPropertyChanged(nameof(EditorContext));
            }
        }

        public IWallSettingsViewModel WallSettingsViewModel
        {
            get => wallSettingsViewModel;

            private set
            {
                wallSettingsViewModel = value;
                OnPropertyChanged(nameof(WallSettingsViewModel));
            }
        }

        /// <summary>
        /// These topology properties read EditorContext without a null check, so they are only
        /// valid after Initialise; their bindings are refreshed through
        /// EditorContextOnServerTopologyChanged.
        /// </summary>
        public List<DisplayGroup> DisplayGroups => EditorContext.ServerTopology.DisplayGroups;
        public ServerTopology ServerTopology => EditorContext.ServerTopology;

        public List<Screen> Screens => EditorContext.ServerTopology.Screens;

        public int DesktopWidth => ServerTopology.DesktopSize.Width;

        public int DesktopHeight => ServerTopology.DesktopSize.Height;

        /// <summary>
        /// Reads snapsOverlaysManager, which is only assigned near the end of Initialise, so both
        /// overlay flags depend on that call having finished.
        /// </summary>
        public bool DisplayGroupsOverlayEnabled => snapsOverlaysManager.DisplayGroupsOverlayEnabled;

        public bool WallsOverlayEnabled => snapsOverlaysManager.WallsOverlayEnabled;

        /// <summary>
        /// Blueprint walls are never overlaid, and in design mode the wall being edited is also
        /// left out, presumably because the editor draws it. Each read builds a new list, so the
        /// view picks up the current walls whenever this property is re-notified.
        /// </summary>
        public IEnumerable<Wall> OverlayWalls => EditorContext.DesignModeWall != null
            ? EditorContext.Walls.Where(w => !w.IsBlueprintWall && !Equals(w, EditorContext.DesignModeWall.Wall)).ToList()
            : EditorContext.Walls.Where(w => !w.IsBlueprintWall).ToList();

        /// <summary>
        /// Example: a design-mode wall in PartialEdit mode shows the wall settings but not the wall
        /// editor; in any other edit mode, both are shown.
        /// </summary>
        public bool WallEditorVisible => EditorContext?.DesignModeWall != null && EditorContext.DesignModeWall.WallEditMode != WallEditMode.PartialEdit;
        public bool WallSettingsVisible => EditorContext?.DesignModeWall != null;

        public bool InDesignMode => EditorContext?.DesignModeWall != null;

        /// <summary>
        /// With no context these fall back to 0 and false, so bindings made before Initialise get
        /// harmless defaults.
        /// </summary>
        public int SnapToGridFrequency => EditorContext?.SnapField.SnapToGridFrequency ?? 0;

        public bool SnapToGridEnabled => EditorContext?.SnapField.SnapToGridEnabled ?? false;

        public bool IsDefaultView { get; private set; }

        public bool IsEditMode => editorContext?.IsEditMode ?? false;

        public bool DisplayWallViewArea => editorContext?.ViewSelectedWall != null;

        /// <summary>
        /// The context is stored first, so handlers and getters can use it before any of its events
        /// fire. The Walls collection is cast to INotifyCollectionChanged, so it has to be an
        /// observable collection or this cast throws.
        /// </summary>
        public void Initialise(IEditorContext editorContext)
        {
            EditorContext = editorContext;
            EditorContext.PropertyChanged += EditorContextOnPropertyChanged;
            EditorContext.DesignModeWallChanged += EditorContextOnDesignModeWallChanged;
            EditorContext.ServerTopologyChanged += EditorContextOnServerTopologyChanged;
            EditorContext.SnapField.PropertyChanged += SnapFieldOnPropertyChanged;
            ((INotifyCollectionChanged)EditorContext.Walls).CollectionChanged += OnCollectionChanged;

            // Raised right away because the new context may already be in edit mode when it is
            // attached.
            OnPropertyChanged(nameof(IsEditMode));

            ZoomScalingControlsViewModel.Initialise(editorContext);
            // The overlay manager is taken from the context, so the overlay flags and their
            // notifications always follow the same context that this view model is bound to.
            snapsOverlaysManager = EditorContext.SnapsOverlaysManager;
            snapsOverlaysManager.PropertyChanged += SnapsOverlaysManagerOnPropertyChanged;
        }

        private void EditorContextOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(EditorContext.IsEditMode):
                    OnPropertyChanged(nameof(IsEditMode));
                    break;
                case nameof(EditorContext.ViewSelectedWall):
                    OnPropertyChanged(nameof(DisplayWallViewArea));
                    break;
            }
        }

        /// <summary>
        /// Leaving design mode cancels the current settings through their CancelCommand before
        /// dropping them. Entering it cleans up any earlier settings and initialises the new ones
        /// before assigning them, so bindings never see a settings view model that has no context.
        /// </summary>
        private void EditorContextOnDesignModeWallChanged(object sender, EventArgs e)
        {
            if (EditorContext.DesignModeWall == null)
            {
                WallSettingsViewModel.CancelCommand.Execute(null);
                WallSettingsViewModel = null;
            }
            else
            {
                WallSettingsViewModel?.Cleanup();
                var wallSettingsViewModel = wallSettingsViewModelFunc();
                wallSettingsViewModel.Initialise(EditorContext);
                WallSettingsViewModel = wallSettingsViewModel;
            }

            // Every property that depends on DesignModeWall is re-raised on both paths, including
            // OverlayWalls, whose exclusion of the edited wall changes.
            OnPropertyChanged(nameof(OverlayWalls));
            OnPropertyChanged(nameof(WallEditorVisible));
            OnPropertyChanged(nameof(WallSettingsVisible));
            OnPropertyChanged(nameof(InDesignMode));
            OnPropertyChanged(nameof(IsEditMode));

        }

        /// <summary>
        /// Any add, remove or reset in the wall list only affects OverlayWalls, because the other
        /// wall-related values here come from DesignModeWall.
        /// </summary>
        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(OverlayWalls));
        }

        private void SnapsOverlaysManagerOnPropertyChanged(object sender, PropertyChangedEventArgs e)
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
        /// A new topology can change the display groups, the screens and the desktop size, and it
        /// also re-raises OverlayWalls so that the overlay is redrawn against the new layout.
        /// </summary>
        private void EditorContextOnServerTopologyChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(DisplayGroups));
            OnPropertyChanged(nameof(Screens));
            OnPropertyChanged(nameof(OverlayWalls));
            OnPropertyChanged(nameof(DesktopWidth));
            OnPropertyChanged(nameof(DesktopHeight));
        }

        /// <summary>
        /// Only the two snap properties shown here are forwarded; other SnapField changes are
        /// ignored.
        /// </summary>
        private void SnapFieldOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(EditorContext.SnapField.SnapToGridFrequency))
            {
                OnPropertyChanged(nameof(SnapToGridFrequency));
            }
            else if (e.PropertyName == nameof(EditorContext.SnapField.SnapToGridEnabled))
            {
                OnPropertyChanged(nameof(SnapToGridEnabled));
            }
        }
    }
}

using System.Collections.Generic;
using Xceed.Wpf.Toolkit.Zoombox;
using Client.Common.ViewModels;
using Client.Domain.Models;
using Client.WallManagement.Models;
using Client.WallManagement.Models.DesignTime;

namespace Client.WallManagement.ViewModels.DesignTime
{
    /// <summary>
    /// A design time version of the Desktop Representation ViewModel.
    /// </summary>
    public class DesignTimeDesktopRepViewModel : IDesktopRepViewModel
    {
        /// <summary>
        /// Gets the WallSettingsViewModel.
        /// </summary>
        public IWallSettingsViewModel WallSettingsViewModel { get; }

        /// <summary>
        /// Gets the EditorContext.
        /// </summary>
        public IEditorContext EditorContext { get; }

        /// <summary>
        /// Gets the ServerTopology.
        /// </summary>
        public ServerTopology ServerTopology => DesignTimeServerTopology.ServerTopology;

        /// <summary>
        /// Gets the DisplayGroups.
        /// </summary>
        public List<DisplayGroup> DisplayGroups => DesignTimeServerTopology.ServerTopology.DisplayGroups;

        /// <summary>
        /// Gets the Screens.
        /// </summary>
        public List<Screen> Screens => DesignTimeServerTopology.ServerTopology.Screens;

        /// <summary>
        /// Gets the Full Desktop Width.
        /// </summary>
        public int DesktopWidth => DesignTimeServerTopology.ServerTopology.DesktopSize.Width;

        /// <summary>
        /// Gets the Full Desktop Height.
        /// </summary>
        public int DesktopHeight => DesignTimeServerTopology.ServerTopology.DesktopSize.Height;

        /// <summary>
        /// Get whether the Display Groups Overlays are Enabled.
        /// </summary>
        public bool DisplayGroupsOverlayEnabled => true;

        /// <summary>
        /// Gets whether the Walls Overlays are Enabled.
        /// </summary>
        public bool WallsOverlayEnabled => true;

        /// <summary>
        /// Gets the overlay walls collection.
        /// </summary>
        public IEnumerable<Wall> OverlayWalls => DesignTimeServerTopology.ServerTopology.Walls;

        /// <summary>
        /// Gets the NewWallSettingsVisible.
        /// </summary>
        public bool NewWallSettingsVisible => true;

        /// <summary>
        /// Gets the WallEditorVisible.
        /// </summary>
        public bool WallEditorVisible => true;

        /// <summary>
        /// Gets whether the editor is in Default View
        /// </summary>
        public bool IsDefaultView => true;

        /// <summary>
        /// Gets whether the Wall Settings are visible
        /// </summary>
        public bool WallSettingsVisible => true;

        /// <summary>
        /// Gets whether in Blueprint edit Mode
        /// </summary>
        public bool InDesignMode => true;

        /// <summary>
        /// Gets or sets the snap to grid frequency.
        /// </summary>
        public int SnapToGridFrequency
        {
            get => 100;
            set
            {
            }
        }

        /// <summary>
        /// Gets whether snap to grid is enabled
        /// </summary>
        public bool SnapToGridEnabled => true;

        /// <summary>
        /// Get the zoom and scaling controls view model.
        /// </summary>
        public IZoomScalingControlsViewModel ZoomScalingControlsViewModel { get; }

        /// <summary>
        /// Fits the desktop representation to the current zoombox.
        /// </summary>
        /// <param name="zoombox">The zoombox.</param>
        public void FitToBounds(Zoombox zoombox)
        {
        }

        /// <summary>
        /// Initialise the ViewModel.
        /// </summary>
        /// <param name="editorContext">The editor context.</param>
        public void Initialise(IEditorContext editorContext)
        {
        }

        /// <summary>
        /// Set the zoombox actions so that it interacts with the desktop representation correctly.
        /// The Zoombox should be bound to the DesktopRepViewModel.
        /// </summary>
        /// <param name="zoombox">The zoombox.</param>
        public void SetZoomboxActions(Zoombox zoombox)
        {
        }

        /// <summary>
        /// Updates the view to ensure that all screens, walls and display groups have been placed.
        /// </summary>
        /// <param name="zoombox">The zoombox.</param>
        public void UpdateView(Zoombox zoombox)
        {
        }
    }
}

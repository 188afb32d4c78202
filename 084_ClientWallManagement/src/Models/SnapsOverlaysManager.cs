/*
 * Keeps the user's snapping and overlay toggles consistent and passes them to the editor's
 * ISnapField. Grid snapping and gravity snapping exclude each other: turning display-group or wall
 * snapping on switches the grid off, and a user request to enable the grid switches off
 * display-group, wall and screen snapping. Hiding an overlay forces its snap off but keeps the
 * user's last explicit choice, which comes back when the overlay is shown again. Initialise must
 * run before any toggle that reaches the snap field.
 */
using Client.Domain.Enums;
using System.Runtime.CompilerServices;

namespace Client.WallManagement.Models
{
    internal sealed class SnapsOverlaysManager : ISnapsOverlaysManager
    {
        private bool displayGroupOverlayEnabled;
        private bool wallsOverlayEnabled;
        private ISnapField snapField;
        private bool snapToWallsEnabled;
        private bool snapToScreensEnabled;
        private bool snapToDisplayGroupsEnabled;
        private bool snapToGridEnabled;
        /// <summary>
        /// The user's last explicit choices, remembered while an overlay forces the matching snap
        /// off.
        /// </summary>
        private bool userDesiredSnapToWallsEnabled ;
        private bool userDesiredSnapToDisplayGroupsEnabled;

        /// <summary>
        /// Everything except the grid starts on, in line with SnapField, where all gravity types
        /// start enabled and grid snapping starts off.
        /// </summary>
        public SnapsOverlaysManager()
        {
            snapToDisplayGroupsEnabled = true;
            userDesiredSnapToDisplayGroupsEnabled = true;

            snapToWallsEnabled = true;
            userDesiredSnapToWallsEnabled = true;

            snapToScreensEnabled = true;
            displayGroupOverlayEnabled = true;
            wallsOverlayEnabled = true;
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public bool DisplayGroupsOverlayEnabled
        {
            get => displayGroupOverlayEnabled;
            set
            {
                if (value == displayGroupOverlayEnabled) return;
                displayGroupOverlayEnabled = value;
                // Example: with the user's choice true, hiding the overlay passes false and
                // showing it again passes true, restoring the snap without touching the remembered
                // choice.
                SetSnapToDisplayGroups(displayGroupOverlayEnabled && userDesiredSnapToDisplayGroupsEnabled, false);
                OnPropertyChanged();
            }
        }

        public bool WallsOverlayEnabled
        {
            get => wallsOverlayEnabled;
            set
            {
                if (value == wallsOverlayEnabled) return;
                wallsOverlayEnabled = value;
                SetSnapToWalls(wallsOverlayEnabled && userDesiredSnapToWallsEnabled, false);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Private setter; changes go through SetSnapToDisplayGroups so the snap field is updated
        /// as well.
        /// </summary>
        public bool SnapToDisplayGroupsEnabled
        {
            get => snapToDisplayGroupsEnabled;
            private set
            {
                if (snapToDisplayGroupsEnabled == value) return;
                snapToDisplayGroupsEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool SnapToWallsEnabled
        {
            get => snapToWallsEnabled;
            private set
            {
                if (snapToWallsEnabled == value)
                    return;

                snapToWallsEnabled = value;
                OnPropertyChanged();
            }
        }

        public bool SnapToScreensEnabled
        {
            get => snapToScreensEnabled;
            set
            {
                if (snapToScreensEnabled == value) return;
                snapToScreensEnabled = value;
                // Public and with no remembered user choice, unlike the other two gravity toggles;
                // every change also calls SetSnapToGrid(false, false).
                snapField.SetSnapGravityTypeState(SnapGravityType.Screen, snapToScreensEnabled);
                SetSnapToGrid(false, false);
                OnPropertyChanged();
            }
        }

        public bool SnapToGridEnabled
        {
            get => snapToGridEnabled;
            private set
            {
                if (snapToGridEnabled == value) return;
                snapToGridEnabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Until this runs, snapField is null.
        /// </summary>
        public void Initialise(IEditorContext editorContext)
        {
            snapField = editorContext.SnapField;
        }

        public void SetSnapToDisplayGroups(bool enabled)
        {
            SetSnapToDisplayGroups(enabled, true);
        }

        private void SetSnapToDisplayGroups(bool enabled, bool userDesiredChange)
        {
            // Returns before the remembered choice is updated. With the overlay hidden, the snap
            // is already false, so a user request to turn it off ends here and the earlier true
            // comes back when the overlay is shown.
            if (snapToDisplayGroupsEnabled == enabled) return;
            if (userDesiredChange)
            {
                userDesiredSnapToDisplayGroupsEnabled = enabled;
            }
            // Turning a gravity snap on switches the grid off; this is not a user change, so the
            // other gravity snaps are left alone.
            if (enabled)
            {
                SetSnapToGrid(false, false);
            }

            // SnapField rebuilds its snap points here once it has a topology.
            snapField.SetSnapGravityTypeState(SnapGravityType.DisplayGroup, enabled);
            SnapToDisplayGroupsEnabled = enabled;
        }

        public void SetSnapToWalls(bool enabled)
        {
            SetSnapToWalls(enabled, true);
        }

        private void SetSnapToWalls(bool enabled, bool userDesiredChange)
        {
            if (SnapToWallsEnabled == enabled)
                return;

            if (userDesiredChange)
            {
                userDesiredSnapToWallsEnabled = enabled;
            }

            if (enabled)
            {
                SetSnapToGrid(false, false);
            }

            snapField.SetSnapGravityTypeState(SnapGravityType.Wall, enabled);
            SnapToWallsEnabled = enabled;
        }

        public void SetSnapToGrid(bool enabled)
        {
            SetSnapToGrid(enabled, true);
        }

        private void SetSnapToGrid(bool enabled, bool userDesiredChange)
        {
            if (snapToGridEnabled == enabled) return;
            // Only a user request to enable the grid switches off the gravity snaps; internal
            // calls only ever pass false.
            if (enabled & userDesiredChange)
            {
                SetSnapToDisplayGroups(false, false);
                SetSnapToWalls(false, false);
                // This setter calls SetSnapToGrid(false, false) back, which returns early because
                // snapToGridEnabled is still false at this point.
                SnapToScreensEnabled = false;
            }

            snapField.SnapToGridEnabled = enabled;

            // Set last, so the nested calls above still see the grid as off.
            SnapToGridEnabled = enabled;
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

/*
 * Gives the wall editor top toolbar fixed values: walls overlay on, grid frequency 1000, fixed
 * position and size numbers, and a named display group. Most setters discard what they are given.
 * DisplayGroupsOverlayEnabled is the only property that keeps a set value, and it starts false.
 */
using System.Collections.Generic;
using Client.Domain.Models;
using Client.WallManagement.Models;
using Client.WallManagement.ViewModels.Toolbars;

namespace Client.WallManagement.ViewModels.DesignTime
{
    /// <summary>
    /// A design time version of the wall editor top toolbar view model
    /// </summary>
    public class DesignTimeWallEditorTopToolbarViewModel : IWallEditorTopToolbarViewModel
    {
        public bool DisplayGroupsOverlayEnabled { get; set; }

        public bool WallsOverlayEnabled { get => true; set { } }

        public int SnapToGridFrequency { get => 1000; set { } }

        public bool EditWallControlsVisible => true;

        public int X { get => 99999; set { } }

        public int Y { get => 88888; set { } }

        public int Height { get => 77777; set { } }

        public int Width { get => 66666; set { } }

        /// <summary>
        /// Each read builds a new DisplayGroup, so two reads never return the same instance.
        /// </summary>
        public DisplayGroup DisplayGroup { get => new DisplayGroup { Name = "Test Display Group" }; set { } }

        /// <summary>
        /// This property is never assigned, so it stays null.
        /// </summary>
        public List<DisplayGroup> DisplayGroups { get; }

        /// <summary>
        /// Initialise and Cleanup both do nothing.
        /// </summary>
        public void Initialise(IEditorContext editorContext)
        {
        }

        public void Cleanup()
        {
        }
    }
}

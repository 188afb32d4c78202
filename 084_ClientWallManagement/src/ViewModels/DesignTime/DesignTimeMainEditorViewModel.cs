/*
 * Builds a main editor view model whose desktop size, display groups and screens are read once
 * from the shared design-time server topology when it is constructed. The child view models are
 * created fresh on each read.
 */
using System.Collections.Generic;
using System.Drawing;
using Client.Domain.Models;
using Client.WallManagement.Models;
using Client.WallManagement.Models.DesignTime;
using Client.WallManagement.ViewModels.Toolbars;

namespace Client.WallManagement.ViewModels.DesignTime
{
    public class DesignTimeMainEditorViewModel : IMainEditorViewModel
    {
        public DesignTimeMainEditorViewModel()
        {
            var serverTopology = DesignTimeServerTopology.ServerTopology;
            this.DesktopSize = serverTopology.DesktopSize;
            this.DisplayGroups = serverTopology.DisplayGroups;
            this.Screens = serverTopology.Screens;

        }

        /// <summary>
        /// Each read constructs a new design-time desktop representation, so no state carries from
        /// one read to the next.
        /// </summary>
        public IDesktopRepViewModel DesktopRepViewModel => new DesignTimeDesktopRepViewModel();

        public IInfoBarViewModel InfoBarViewModel => new DesignTimeInfoBarViewModel();

        public Size DesktopSize { get; }

        public List<DisplayGroup> DisplayGroups { get; }

        public List<Screen> Screens { get; }

        /// <summary>
        /// The three toolbar properties have no setter and are never assigned, so they stay null.
        /// </summary>
        public IWallEditorSideToolbarViewModel WallEditorSideToolbarViewModel { get; }

        public IWallEditorTopToolbarViewModel WallEditorTopToolbarViewModel { get; }

        public IWallViewSideToolbarViewModel WallViewSideToolbarViewModel { get; }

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

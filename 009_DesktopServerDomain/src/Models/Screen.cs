/*
 * A display screen's video mode, order, placement rectangles, memory slots and display-control
 * state.
 */
using System.Collections.Generic;
using System.Drawing;

namespace DesktopServer.Domain.Models
{
    public class Screen
    {
        public short BitsPerPixel { get; set; }

        public short Order { get; set; }

        public short RefreshRate { get; set; }

        public Rectangle RelativeDesktopLocation { get; set; }

        public Rectangle RelativeGroupLocation { get; set; }

        public IEnumerable<string> MemorySlots { get; set; }

        /// <summary>
        /// Initialised so DisplayControlSupported can read ConnectedScreen without a null check,
        /// unless a caller later sets it to null.
        /// </summary>
        public DisplayControlScreen ConnectedScreen { get; set; } = new DisplayControlScreen();

        /// <summary>
        /// Needs both support and configuration; a screen that is supported but not configured
        /// reports false.
        /// </summary>
        public bool DisplayControlSupported => ConnectedScreen.IsDisplayManagementSupported &&
                                               ConnectedScreen.IsDisplayManagementConfigured;
    }
}

/*
 * Builds the domain ServerTopology from a desktop-server topology DTO. It derives a desktop offset
 * from the top-left corner of the DTO's desktop bounds. That same offset is passed to the
 * display-group and screen translators, so all their rectangles are rebased against one origin.
 * Walls are translated without the offset, and every collection is materialised as a new list in
 * its source order.
 */
using System.Drawing;
using System.Linq;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Translators
{
    public class ServerTopologyTranslator : IServerTopologyTranslator
    {
        private readonly IDisplayGroupTranslator displayGroupTranslator;
        private readonly IScreenTranslator screenTranslator;
        private readonly IWallTranslator wallTranslator;

        public ServerTopologyTranslator(
            IDisplayGroupTranslator displayGroupTranslator,
            IScreenTranslator screenTranslator,
            IWallTranslator wallTranslator
        )
        {
            this.displayGroupTranslator = displayGroupTranslator;
            this.screenTranslator = screenTranslator;
            this.wallTranslator = wallTranslator;
        }

        public ServerTopology TranslateDtoToServerTopology(ServerTopologyDto serverTopologyDto)
        {
            // The offset is the top-left corner of the desktop bounds. For bounds (-1920, 0, 3840,
            // 1080), the offset is (-1920, 0) and DesktopSize is 3840 by 1080.
            var desktopOffset = new Point(serverTopologyDto.DesktopBounds.X, serverTopologyDto.DesktopBounds.Y);

            return new ServerTopology
            {
                DesktopSize = new Size(serverTopologyDto.DesktopBounds.Width, serverTopologyDto.DesktopBounds.Height),
                DesktopOffset = desktopOffset,
                DisplayGroups = serverTopologyDto.DisplayGroups.Select(d => displayGroupTranslator.TranslateDtoToDisplayGroup(d, desktopOffset)).ToList(),
                Screens = serverTopologyDto.Screens.Select(s => screenTranslator.TranslateDtoToScreen(s, desktopOffset)).ToList(),
                Walls = serverTopologyDto.Walls.Select(w => wallTranslator.TranslateDtoToWall(w)).ToList()
            };
        }
    }
}

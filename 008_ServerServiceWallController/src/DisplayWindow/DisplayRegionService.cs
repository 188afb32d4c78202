/*
 * Builds and resets the display-region models for wall windows, and fits a requested window
 * rectangle inside the wall. Both creating and updating a region check the requested command-line
 * window number against every window the window repository already holds. The wall topology
 * service supplies the wall's desktop-relative bounds, which are used to fit the rectangle. The
 * service keeps no state of its own beyond the three collaborators passed to its constructor.
 */
using System.Linq;

using Core.Language.Interface.Language;
using Core.Utility;
using Server.Core.Interface.Services;
using Server.Domain.Models;
using Server.Domain.Models.ColouredBorders;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Osd;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Interface.Interfaces;

namespace Server.Service.WallController.DisplayWindow
{
    public class DisplayRegionService : IDisplayRegionService
    {
        private readonly IWallTopologyService wallTopologyService;
        private readonly IDisplayWindowRepository windowRepository;
        private readonly ITranslate translate;

        public DisplayRegionService(
            IWallTopologyService wallTopologyService,
            IDisplayWindowRepository windowRepository,
            ITranslate translate)
        {
            this.wallTopologyService = wallTopologyService;
            this.windowRepository = windowRepository;
            this.translate = translate;
        }

        public IDisplayRegion CreateDisplayRegion(INewWindowRequest request)
        {
            // Numbers 0 and -1 count as unset. An unset number, or one that an existing window
            // already uses, is replaced by the repository's next generated id. That id is written
            // back into the request, so the caller sees the number actually assigned.
            if (request.CommandLineWindowNumber == 0 || request.CommandLineWindowNumber == -1
                                                     || windowRepository.DisplayWindows.Any(x => x.Region.WindowProperties.CommandLineWindowNumber == request.CommandLineWindowNumber))
            {
                request.CommandLineWindowNumber = windowRepository.GenerateNextCommandLineWindowId();
            }

            // Every new region gets a fresh GUID string as its handle, an empty source schedule
            // list and the title prefix from the translation service. ShowBorders maps to
            // SingleBorderWindow; without it the region has WindowStyle.None.
            return new DisplayRegion
            {
                TitlePrefix              = translate.Element("Generic", "0037", "Window"),
                WindowProperties         = new DisplayRegionWindowProperties {CommandLineWindowNumber = request.CommandLineWindowNumber},
                WindowHandle             = System.Guid.NewGuid().ToString(),
                Sources                  = new System.Collections.Generic.LinkedList<Server.Domain.Models.Sources.ISourceSchedule>(),
                IsAnchored               = request.IsAnchored,
                IsMaximised              = request.IsMaximised,
                IsTransparent            = request.IsTransparent,
                WindowStyle              = request.ShowBorders ? System.Windows.WindowStyle.SingleBorderWindow : System.Windows.WindowStyle.None
            };
        }

        public void UpdateDisplayRegion(IDisplayRegion displayRegion, INewWindowRequest request)
        {
            ValueGuard.ThrowIfNull(displayRegion, nameof(displayRegion));
            ValueGuard.ThrowIfNull(request, nameof(request));

            // Unlike creation, an unset or taken number is not regenerated here: the region keeps
            // its current number and the request is left unchanged. A request for the region's own
            // current number also counts as taken, but that still leaves the number the same.
            if (request.CommandLineWindowNumber != 0 && request.CommandLineWindowNumber != -1
                                                     && !windowRepository.DisplayWindows.Any(x => x.Region.WindowProperties.CommandLineWindowNumber == request.CommandLineWindowNumber))
            {
                displayRegion.WindowProperties.CommandLineWindowNumber = request.CommandLineWindowNumber;
            }
            // Whatever the region showed before is cleared: both carousel flags are turned off,
            // the template becomes blank, and the OSD, coloured border and frame models are set to
            // their default values.
            displayRegion.IsCarousel        = false;
            displayRegion.IsCarouselActive  = false;
            displayRegion.IsAnchored        = request.IsAnchored;
            displayRegion.IsMaximised       = request.IsMaximised;
            displayRegion.IsTransparent     = request.IsTransparent;
            displayRegion.WindowStyle       = request.ShowBorders ? System.Windows.WindowStyle.SingleBorderWindow : System.Windows.WindowStyle.None;
            displayRegion.Template          = Template.Blank;
            displayRegion.Osd               = default(IOsdModel);
            displayRegion.BorderModel       = default(IColouredBorderModel);
            displayRegion.WindowFrame       = default(WindowFrameModel);
        }

        public NordeviaRect GetRegionLocationWithinWallBounds(ILocationWindowRequest request)
        {
            return CoerceToWallBounds(request.Location);
        }
        
        /// <summary>
        /// Works in two coordinate spaces. Left, top, right and bottom are desktop-relative,
        /// because location is offset by the wall bounds' origin, and they are used only for the
        /// edge tests. The corrections are applied to location, which is what gets returned.
        /// Rectangle is a struct, so the caller's rectangle is not changed.
        /// </summary>
        private NordeviaRect CoerceToWallBounds(System.Drawing.Rectangle location)
        {
            var left = location.Left + wallTopologyService.WallTopology.DesktopRelativeBounds.X;
            var top  = location.Top  + wallTopologyService.WallTopology.DesktopRelativeBounds.Y;
            var right = left + location.Width;
            var bottom = top + location.Height;
            var wallBounds = wallTopologyService.WallTopology.DesktopRelativeBounds;

            // Example: with wall bounds (0,0,1920,1080) and location (100,900,400,300), bottom is
            // 1200, giving an overhang of 120. Y becomes 780 and top becomes 780, so no later
            // vertical change is needed.
            if (bottom > wallBounds.Bottom)
            {
                var overhanging = bottom - wallBounds.Bottom;
                location.Y -= overhanging;

                top -= overhanging;
            }

            // This is checked after the bottom shift, so a window taller than the wall ends up
            // pinned to the wall's top with its height cut to the wall height. A Y of 0 in
            // location space equals the wall top, because top was offset by the wall origin.
            if (top < wallBounds.Top)
            {
                location.Y = 0;

                if (location.Height > wallBounds.Height)
                {
                    location.Height = wallBounds.Height;
                }
            }

            // The same correction applies horizontally. The window moves left by whatever
            // overhangs the right edge. If that pushes it past the left edge, X is pinned to 0 and
            // the width is capped at the wall width.
            if (right > wallBounds.Right)
            {
                var overhanging = right - wallBounds.Right;
                location.X -= overhanging;

                left -= overhanging;
            }

            if (left < wallBounds.Left)
            {
                location.X = 0;

                if (location.Width > wallBounds.Width)
                {
                    location.Width = wallBounds.Width;
                }
            }

            return new NordeviaRect(location.X, location.Y, location.Width, location.Height);
        }
    }
}

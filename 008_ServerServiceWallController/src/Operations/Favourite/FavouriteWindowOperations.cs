/*
 * Builds favourite definitions from windows on the wall and opens or switches windows from stored
 * favourites. Creating a definition resolves the request's display region to its window, refuses a
 * ServerLocal favourite whose sources include ClientLocal media, and translates the window into a
 * layout window on the WPF UI thread. Opening reads the stored definition. When a desktop template
 * is active, it rewrites the request so the window lands locked in the template cell nearest its
 * saved rectangle. Switching replaces the content of an existing window found by region id, and
 * both paths hand the final work to the open layout service.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Core.Infrastructure.Internals;
using Core.Utility;
using Core.Utility.Exceptions;
using Server.Data.Services.Assets;
using Server.Domain.Enums;
using Server.Domain.Models.Asset;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Layouts;
using Server.Service.WallController.Operations.Template;
using Server.WebAPI.Interface.Models.Asset;
using Server.Service.WallController.Operations.Layouts.Interfaces;
using Server.Service.WallController.Operations.Interfaces;
using Core.Utility.Interfaces;
using Shared.Sources.Interfaces;

namespace Server.Service.WallController.Operations.Favourite
{
    /// <inheritdoc />
    public class FavouriteWindowOperations : IFavouriteWindowOperations
    {
        private readonly IActiveDesktopTemplateService activeDesktopTemplateService;
        private readonly IFavouriteDefinitionRepository definitionRepository;
        private readonly ILayoutTranslator layoutTranslator;
        private readonly IOpenLayoutService openLayoutService;
        private readonly IWallIdProvider wallIdProvider;
        private readonly IWallTemplateOperations wallTemplateOperations;
        private readonly IWpfUiThreadService wpfUiThreadService;
        private readonly IDisplayWindowRepository displayWindowRepository;

        /// <summary>
        ///     Initializes a new instance of the <see cref="FavouriteWindowOperations" /> class.
        /// </summary>
        /// <param name="activeDesktopTemplateService">Information about the active desktop template on this wall.</param>
        /// <param name="displayWindowRepository">The window repository.</param>
        /// <param name="definitionRepository">Favourite definitions.</param>
        /// <param name="layoutTranslator">Translates display windows into layout windows.</param>
        /// <param name="openLayoutService">Opens layouts based on the favourites.</param>
        /// <param name="wallIdProvider">Gets information about the wall.</param>
        /// <param name="wallTemplateOperations">Template operations for the wall.</param>
        /// <param name="wpfUiThreadService">Runs code on the UI thread.</param>
        public FavouriteWindowOperations(IActiveDesktopTemplateService activeDesktopTemplateService,
            IDisplayWindowRepository displayWindowRepository,
            IFavouriteDefinitionRepository definitionRepository,
            ILayoutTranslator layoutTranslator,
            IOpenLayoutService openLayoutService,
            IWallIdProvider wallIdProvider,
            IWallTemplateOperations wallTemplateOperations,
            IWpfUiThreadService wpfUiThreadService)
        {
            this.activeDesktopTemplateService = activeDesktopTemplateService;
            this.definitionRepository = definitionRepository;
            this.layoutTranslator = layoutTranslator;
            this.openLayoutService = openLayoutService;
            this.wallIdProvider = wallIdProvider;
            this.wallTemplateOperations = wallTemplateOperations;
            this.wpfUiThreadService = wpfUiThreadService;
            this.displayWindowRepository = displayWindowRepository;
        }

        /// <inheritdoc />
        public IFavouriteDefinition CreateFavouriteDefinition(NewFavouriteDefinitionRequest request)
        {
            ValueGuard.ThrowIfNull(request, nameof(request));

            var displayRegion = displayWindowRepository.FindDisplayRegionById(request.DisplayRegion);

            if (displayRegion == null)
            {
                // The same code is thrown whether the region id is unknown or the region has no
                // window, so callers cannot tell these two cases apart.
                throw new FavouritesException("100064");
            }

            var window = displayWindowRepository.GetWindowByRegion(displayRegion);

            if (window == null)
            {
                throw new FavouritesException("100064");
            }

            // When the region has child regions, only their sources are checked and the region's
            // own Sources are ignored; otherwise its own sources are checked. For example, a
            // region with two children, one holding a ClientLocal source, counts as having a wall
            // asset.
            var hasWallAsset = displayRegion.Regions.Any()
                ? displayRegion.Regions.Any(x => x.Sources.Any(y => y.Definition.MediaLocation == MediaLocation.ClientLocal))
                : displayRegion.Sources.Any(y => y.Definition.MediaLocation == MediaLocation.ClientLocal);

            // A region containing ClientLocal media may only be saved as a ClientLocal favourite;
            // ClientLocal requests pass whatever their sources.
            if (hasWallAsset && request.MediaLocation == MediaLocation.ServerLocal)
            {
                throw new FavouritesException("100065");
            }

            // ClientLocal favourites are tied to this wall's id, while any other media location
            // gets Guid.Empty. The definition built here is returned without being stored.
            var favouriteDefinition = new FavouriteDefinition
            {
                Name = request.Name,
                DefinitionId = Guid.NewGuid(),
                WallId = request.MediaLocation == MediaLocation.ClientLocal ? wallIdProvider.WallId : Guid.Empty,
            };

            // The blocking call makes sure Window is assigned before the definition is returned.
            wpfUiThreadService.RunOnUiThreadBlocking(() =>
            {
                favouriteDefinition.Window = layoutTranslator.DisplayWindowToLayoutWindow(window);
            });

            return favouriteDefinition;
        }

        /// <inheritdoc />
        public async Task OpenFavouriteWindow(NewFavouriteRequest request)
        {
            ValueGuard.ThrowIfNull(request, nameof(request));

            // The definition is fetched before the template checks because its saved window
            // rectangle is needed to choose a cell.
            var favouriteDefinition = definitionRepository.GetFavouriteDefinition(request.FavouriteDefinitionId);

            if (request.UseFavouriteInternalArea)
            {
                var currentTemplate = activeDesktopTemplateService.ActiveDesktopTemplate;

                // A template counts as configured only with at least one cell and a non-empty id;
                // otherwise the request goes through unchanged and the favourite's own internal
                // area is used.
                var hasTemplateConfigured = currentTemplate.Cells.Count > 0 && currentTemplate.Id != Guid.Empty;

                if (hasTemplateConfigured)
                {
                    // Opening needs a free cell: with 4 cells and 3 open windows it proceeds, but
                    // with 4 cells and 4 windows it throws.
                    var hasEnoughTemplateCellsToOpen = currentTemplate.Cells.Count > displayWindowRepository.DisplayWindows.Count;

                    if (!hasEnoughTemplateCellsToOpen)
                    {
                        throw new FavouritesException("100067");
                    }

                    // The stored layout window's position and size become the rectangle used to
                    // pick the nearest template cell by name.
                    var window = new Rectangle(favouriteDefinition.Window.X, favouriteDefinition.Window.Y, favouriteDefinition.Window.Width, favouriteDefinition.Window.Height);
                    request.RegionName = wallTemplateOperations.FindNearestTemplateCellName(window);
                    // The request object is rewritten in place, so the caller's instance changes
                    // too. The open layout service then places the window in the chosen cell,
                    // locked to it, instead of in the favourite's internal area.
                    request.UseFavouriteInternalArea = false;
                    request.LockToRegion = true;
                    request.OpenArea = null;
                }
            }

            await openLayoutService.OpenSingleLayoutWindow(favouriteDefinition.Window, request);
        }

        /// <inheritdoc />
        public async Task SwitchFavouriteWindowAsync(SwitchFavouriteRequest request)
        {
            ValueGuard.ThrowIfNull(request, nameof(request));

            var favouriteDefinition = definitionRepository.GetFavouriteDefinition(request.FavouriteDefinitionId);
            // The window stays null unless both the region lookup and the window lookup succeed,
            // and either failure ends in the same exception.
            IDisplayWindow window = null;
            var displayRegion = displayWindowRepository.FindDisplayRegionById(request.DisplayRegionId);

            if (displayRegion != null)
            {
                window = displayWindowRepository.GetWindowByRegion(displayRegion);
            }

            if (window == null)
            {
                throw new FavouritesException("100064");
            }

            // The stored definition, the request and the target window go to the open layout
            // service, which performs the switch.
            await openLayoutService.SwitchSingleLayoutWindow(favouriteDefinition, request, window);
        }
    }
}

/*
 * Acts as a single facade over the open, close, region-source and move operations. It checks
 * arguments and applies a per-handle lock before delegating to the injected implementations or
 * calling the service proxy directly. LockWindow and UnlockWindow maintain this instance's set of
 * locked window handles. While a handle is in the set, every operation aimed at that window
 * returns a completed task without doing anything: close, add/switch/update sources, move, change
 * id, and add or delete favourite. Opening windows, closing all windows and reading favourites
 * ignore the lock.
 */
namespace Client.WallController.Windows
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Threading.Tasks;

    using global::Core.Utility;

    using Client.Domain.Asset;
    using Client.Domain.Models;
    using Client.ServiceReference;
    using Client.ServiceReference.WebAPI.WallServer;
    using Client.WallController.Sources;

    public class WindowOperations : 
                                    IWindowOperations, 
                                    IOpenWindowOperations,
                                    ICloseWindowOperations,
                                    Sources.IRegionSourcesService,
                                    IMoveWindowOperation
    {
        private readonly IOpenWindowOperations openWindowOperations;
        private readonly ICloseWindowOperations closeWindowOperations;
        private readonly IRegionSourcesService regionSourcesService;
        private readonly IMoveWindowOperation moveWindowOperation;
        /// <summary>
        /// Locked handles, compared as plain case-sensitive strings. The set lives only as long as
        /// this instance and is not passed to the delegates, so calling the inner services directly
        /// does not consult it.
        /// </summary>
        private readonly HashSet<string> lockedWindowHandles;

        public WindowOperations(
                                IOpenWindowOperations openWindowOperations,
                                ICloseWindowOperations closeWindowOperations,
                                IRegionSourcesService regionSourcesService,
                                IMoveWindowOperation moveWindowOperation
            )
        {
            this.openWindowOperations = openWindowOperations;
            this.closeWindowOperations = closeWindowOperations;            
            this.regionSourcesService = regionSourcesService;
            this.moveWindowOperation = moveWindowOperation;

            this.lockedWindowHandles = new HashSet<string>();
        }

        // IOpenWindowOperations
        public async Task OpenFloatingWindowAsync(List<Guid> sourceIds, Rectangle windowRect, IServiceProxy service)
        {
            ValueGuard.ThrowIfNull(sourceIds, nameof(sourceIds));
            ValueGuard.ThrowIfNull(windowRect, nameof(windowRect));
            ValueGuard.ThrowIfNull(service, nameof(service));

            // Only checks arguments and forwards; the inner open operation builds the request. No
            // lock check is made for opening.
            await this.openWindowOperations.OpenFloatingWindowAsync(sourceIds, windowRect, service);
        }

        // IOpenWindowOperations
        public async Task OpenRegionWindowAsync(List<Guid> sourceIds, string templateCell, IServiceProxy service)
        {
            ValueGuard.ThrowIfNull(sourceIds, nameof(sourceIds));
            ValueGuard.ThrowIfNull(templateCell, nameof(templateCell));
            ValueGuard.ThrowIfNull(service, nameof(service));

            await this.openWindowOperations.OpenRegionWindowAsync(sourceIds, templateCell, service);
        }

        // ICloseWindowOperations
        public async Task CloseWindowAsync(IDisplayRegion region, IServiceProxy service)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));
            ValueGuard.ThrowIfNull(service, nameof(service));

            // A locked window is silently left alone. The caller gets a completed task and no
            // error, so it cannot tell the close was skipped.
            if (this.lockedWindowHandles.Contains(region.WindowHandle))
            {
                return;
            }

            await this.closeWindowOperations.CloseWindowAsync(region, service);
        }

        // ICloseWindowOperations
        public async Task CloseAllWindowsAsync(IServiceProxy service)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));

            // Forwards to the delegate without consulting lockedWindowHandles.
            await this.closeWindowOperations.CloseAllWindowsAsync(service);
        }

        // IRegionSourcesService
        public async Task AddRegionSourcesAsync(IServiceProxy service, List<Guid> sourceDefinitionIds, string targetWindow, string targetCell)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(sourceDefinitionIds, nameof(sourceDefinitionIds));
            ValueGuard.ThrowIfNull(targetWindow, nameof(targetWindow));
            ValueGuard.ThrowIfNull(targetCell, nameof(targetCell));

            // Here the lock key is the targetWindow string itself. It must match the handle passed
            // to LockWindow exactly, including case, for the skip to apply.
            if (this.lockedWindowHandles.Contains(targetWindow))
            {
                return;
            }

            await this.regionSourcesService.AddRegionSourcesAsync(service, sourceDefinitionIds, targetWindow, targetCell);
        }

        // IRegionSourcesService
        public async Task SwitchRegionSourcesAsync(IServiceProxy service, List<Guid> sourceDefinitionIds, string targetWindow, string targetCell)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(sourceDefinitionIds, nameof(sourceDefinitionIds));
            ValueGuard.ThrowIfNull(targetWindow, nameof(targetWindow));
            ValueGuard.ThrowIfNull(targetCell, nameof(targetCell));

            if (this.lockedWindowHandles.Contains(targetWindow))
            {
                return;
            }

            await this.regionSourcesService.SwitchRegionSourcesAsync(service, sourceDefinitionIds, targetWindow,
                targetCell);
        }

        /// <summary>
        /// Same guard-then-lock-check pattern as add and switch; skipVisionNoSignalCarousel is
        /// passed through unchanged.
        /// </summary>
        public async Task UpdateRegionSourcesAsync(IServiceProxy service, List<ISourceSchedule> sources, string targetWindow, string targetCell, bool skipVisionNoSignalCarousel)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(sources, nameof(sources));
            ValueGuard.ThrowIfNull(targetWindow, nameof(targetWindow));
            ValueGuard.ThrowIfNull(targetCell, nameof(targetCell));
            
            if (this.lockedWindowHandles.Contains(targetWindow))
            {
                return;
            }

            await this.regionSourcesService.UpdateRegionSourcesAsync(service, sources, targetWindow, targetCell, skipVisionNoSignalCarousel);
        }

        // IMoveWindowOperation
        public async Task ChangeWindowPositionAsync(IServiceProxy service, IDisplayRegion region)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(region, nameof(region));

            if (this.lockedWindowHandles.Contains(region.WindowHandle))
            {
                return;
            }

            await this.moveWindowOperation.ChangeWindowPositionAsync(service, region);
        }

        // IMoveWindowOperation
        public async Task MoveWindowToNewDesktopAreaAsync(IServiceProxy service, IDisplayRegion region, IWall wall, string name)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(region, nameof(region));
            // wall is forwarded without a null check, while name must be non-empty.
            ValueGuard.ThrowIfNullOrEmpty(name, nameof(name));

            if (this.lockedWindowHandles.Contains(region.WindowHandle))
            {
                return;
            }

            await this.moveWindowOperation.MoveWindowToNewDesktopAreaAsync(service, region, wall, name);
        }

        public async Task ChangeWindowIdAsync(IServiceProxy service, IDisplayRegion region, int windowId)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(region, nameof(region));
            // The id range is checked against the bounds 0 and 99999 before the lock. An
            // out-of-range id on a locked window therefore still fails rather than being skipped.
            ValueGuard.ThrowIfNotInRange(windowId, 0, 99999, nameof(windowId));

            if (this.lockedWindowHandles.Contains(region.WindowHandle))
            {
                return;
            }

            // Goes straight to the service proxy rather than a delegate, keyed by the region's
            // window handle.
            await service.ChangeWindowIdAsync(region.WindowHandle, windowId);
        }

        public async Task<List<IFavouriteDefinition>> GetFavouritesAsync(IServiceProxy service)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));

            // Reads with no lock check and returns the list as the service produced it.
            var favouriteDefinitions = await service.GetFavouriteDefinitionsAsync();

            return favouriteDefinitions;
        }

        public async Task DeleteFavouriteAsync(IServiceProxy service, IDisplayRegion region, Guid favouriteId)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(favouriteId, nameof(favouriteId));

            // The lock is checked against the region's handle, but the deletion is sent only by
            // favouriteId, so the region serves purely as the lock key.
            if (this.lockedWindowHandles.Contains(region.WindowHandle))
            {
                return;
            }

            await service.DeleteFavouriteDefinitionsAsync(favouriteId);
        }

        public async Task AddFavouriteAsync(IServiceProxy service, IDisplayRegion region, NewFavouriteDefinitionRequest request)
        {
            ValueGuard.ThrowIfNull(service, nameof(service));
            ValueGuard.ThrowIfNull(region, nameof(region));
            ValueGuard.ThrowIfNull(request, nameof(request));

            if (this.lockedWindowHandles.Contains(region.WindowHandle))
            {
                return;
            }

            // The region is used only for the lock check; the request is sent unchanged.
            await service.AddFavouriteDefinitionsAsync(request);
        }

        public void LockWindow(string windowHandle)
        {
            ValueGuard.ThrowIfNullOrEmpty(windowHandle, nameof(windowHandle));

            // Adding an already locked handle changes nothing, so locks do not nest: one
            // UnlockWindow releases a handle however many times it was locked.
            this.lockedWindowHandles.Add(windowHandle);
        }

        public void UnlockWindow(string windowHandle)
        {
            ValueGuard.ThrowIfNullOrEmpty(windowHandle, nameof(windowHandle));

            // Removing a handle that was never locked does nothing.
            this.lockedWindowHandles.Remove(windowHandle);
        }
    }
}

/*
 * Declares every window action the controller can perform on a wall by combining the open, close,
 * region-source and move contracts with locking, window-id and favourite operations.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Domain.Asset;
using Client.Domain.Models;
using Client.ServiceReference;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.Sources;

namespace Client.WallController.Windows
{
    public interface IWindowOperations : IOpenWindowOperations, ICloseWindowOperations, IRegionSourcesService, IMoveWindowOperation
    {
        /// <summary>
        /// Locking takes a window handle string, while the asynchronous members below take the
        /// service proxy and display region instead.
        /// </summary>
        void LockWindow(string windowHandle);
        void UnlockWindow(string windowHandle);
        Task ChangeWindowIdAsync(IServiceProxy service, IDisplayRegion region, int windowId);
        Task<List<IFavouriteDefinition>> GetFavouritesAsync(IServiceProxy service);
        Task DeleteFavouriteAsync(IServiceProxy service, IDisplayRegion region, Guid favouriteId);
        Task AddFavouriteAsync(IServiceProxy service, IDisplayRegion region, NewFavouriteDefinitionRequest request);
    }
}

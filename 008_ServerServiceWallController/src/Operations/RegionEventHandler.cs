/*
 * Sends display region changes to connected clients through the callback hub. AttachEventHandlers
 * subscribes three handlers to a region's move, property-change and window-property events. Each
 * handler ignores senders that are not the concrete DisplayRegion class, and ignores all events
 * while IsEnabled is false. Otherwise it calls DisplayRegionUpdatedAsync for that region.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Operations.Interfaces;
using Server.WebAPI.InternalInterface.Services;

namespace Server.Service.WallController.Operations
{
    public class RegionEventHandler : IRegionEventHandler
    {
        private readonly ICallbackHubService callbackHubService;

        /// <summary>
        /// This is one flag shared by every attached region, so setting it to false silences
        /// callbacks for all regions at once. RemoveEventHandlers does not reset it.
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        public RegionEventHandler(ICallbackHubService callbackHubService)
        {
            this.callbackHubService = callbackHubService;
        }

        /// <summary>
        /// Calling this twice on the same region subscribes each handler twice, which doubles the
        /// callbacks for every event. Each call also sets IsEnabled back to true.
        /// </summary>
        public void AttachEventHandlers(IDisplayRegion region)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));

            region.RegionMoved += this.RegionMoved;
            region.PropertyChanged += this.RegionChanged;
            region.WindowPropertiesChanged += this.WindowPropertiesChanged;

            this.IsEnabled = true;
        }

        public void RemoveEventHandlers(IDisplayRegion region)
        {
            ValueGuard.ThrowIfNull(region, nameof(region));

            region.RegionMoved -= this.RegionMoved;
            region.PropertyChanged -= this.RegionChanged;
            region.WindowPropertiesChanged -= this.WindowPropertiesChanged;
        }

        public async Task InvokeRegionClientCallbackAsync(IDisplayRegion displayRegion)
        {
            ValueGuard.ThrowIfNull(displayRegion, nameof(displayRegion));

            await this.callbackHubService.DisplayRegionUpdatedAsync(displayRegion);
        }

        /// <summary>
        /// These handlers are async void, so an exception from the hub call is not returned to the
        /// code that raised the event.
        /// </summary>
        private async void RegionMoved(object sender, RegionMovedEventArgs e)
        {
            if (sender is not DisplayRegion displayRegion || !this.IsEnabled)
            {
                return;
            }

            await this.InvokeRegionClientCallbackAsync(displayRegion);
        }

        private async void RegionChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to WindowRect is ignored here. A change to any other property sends the
            // region update.
            if (sender is not DisplayRegion displayRegion ||
                !this.IsEnabled ||
                e.PropertyName.Equals(nameof(DisplayRegion.WindowRect)))
            {
                return;
            }

            await this.InvokeRegionClientCallbackAsync(displayRegion);
        }

        private async void WindowPropertiesChanged(object sender, EventArgs e)
        {
            if (sender is not DisplayRegion displayRegion || !this.IsEnabled)
            {
                return;
            }

            await this.InvokeRegionClientCallbackAsync(displayRegion);
        }
    }
}

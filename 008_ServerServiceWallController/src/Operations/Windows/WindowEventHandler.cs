/*
 * Handles a wall window's Closed event. Attaching subscribes the event. On close, the handler
 * unsubscribes itself, detaches the region's handlers, empties its rectangle, removes the window
 * from the repository and notifies callback clients with the window handle.
 */
using System;
using Core.Utility;
using Server.Domain.Models;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Interfaces;
using Server.Service.WallController.Operations.Windows.Interfaces;
using Server.WebAPI.InternalInterface.Services;

namespace Server.Service.WallController.Operations.Windows
{
	public class WindowEventHandler : IWindowEventHandler
	{
		private readonly ICallbackHubService callbackHubService;

		private readonly IDisplayWindowRepository windowRepository;

		private readonly IRegionEventHandler regionEventHandler;

		public WindowEventHandler(ICallbackHubService callbackHubService, IDisplayWindowRepository windowRepository, IRegionEventHandler regionEventHandler)
		{
			this.callbackHubService = callbackHubService;
			this.windowRepository = windowRepository;
			this.regionEventHandler = regionEventHandler;
		}

		public void AttachEventHandlers(IDisplayWindow displayWindow)
		{
			ValueGuard.ThrowIfNull(displayWindow, "displayWindow");
			displayWindow.Closed += WindowClosed;
		}

		/// <summary>
		/// Senders that are not display windows are ignored. A window without a region is only
		/// unsubscribed, and is neither removed from the repository nor reported.
		/// </summary>
		private async void WindowClosed(object sender, EventArgs e)
		{
			if (!(sender is IDisplayWindow window))
			{
				return;
			}
			RemoveEventHandlers(window);
			IDisplayRegion region = window.Region;
			if (region == null)
			{
				return;
			}
			regionEventHandler.RemoveEventHandlers(region);
			// The rectangle is set to empty before removal, so the region no longer holds its old
			// position.
			region.WindowRect = NordeviaRect.Empty;
			windowRepository.Remove(window.Region);
			await callbackHubService.WindowClosedAsync(window.Region.WindowHandle);
		}

		private void RemoveEventHandlers(IDisplayWindow displayWindow)
		{
			ValueGuard.ThrowIfNull(displayWindow, "displayWindow");
			displayWindow.Closed -= WindowClosed;
		}
	}
}

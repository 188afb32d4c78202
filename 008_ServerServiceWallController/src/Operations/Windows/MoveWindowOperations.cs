/*
 * Moves, resizes, maximises, restores and reorders wall windows on request. Each public request
 * resolves a window by handle, authorises manipulation of its region, changes the window and then
 * reports a layout change. Position changes go through MoveAndResizeWindow. It rejects rectangles
 * too small to hold the frames plus the minimum window size, clamps the rest into the wall bounds,
 * and applies size first and then position.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Exceptions;
using Server.Core.Interface.Services;
using Server.Domain.Models;
using Server.Service.WallController.Constants;
using Server.Service.WallController.DisplayWindow;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Interface.Models;
using Server.Service.WallController.Operations.Interfaces;
using Server.Service.WallController.Operations.Layouts;
using Server.Service.WallController.Operations.Windows.Interfaces;
using Server.WebAPI.Interface.Authorisation;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.Requests;

namespace Server.Service.WallController.Operations.Windows
{
	public class MoveWindowOperations : IMoveWindowOperations
	{
		private readonly IDisplayWindowRepository windowRepository;

		private readonly ICurrentLayoutService currentLayoutService;

		private readonly IWallTemplateOperations wallTemplateOperations;

		private readonly IDisplayRegionService regionService;

		private readonly ISourceAuthorisationService sourceAuthorisationService;

		private readonly IWallConfigService wallConfigService;

		public MoveWindowOperations(IDisplayWindowRepository windowRepository, ICurrentLayoutService currentLayoutService, IDisplayRegionService regionService, ISourceAuthorisationService sourceAuthorisationService, IWallConfigService wallConfigService, IWallTemplateOperations wallTemplateOperations)
		{
			this.windowRepository = windowRepository;
			this.currentLayoutService = currentLayoutService;
			this.wallTemplateOperations = wallTemplateOperations;
			this.regionService = regionService;
			this.sourceAuthorisationService = sourceAuthorisationService;
			this.wallConfigService = wallConfigService;
		}

		/// <summary>
		/// The displayRegionId argument is looked up as a window handle.
		/// </summary>
		public async Task ChangeWindowPositionAsync(string displayRegionId, Rectangle position)
		{
			IDisplayWindow displayWindow = GetDisplayWindow(displayRegionId);
			sourceAuthorisationService.AuthoriseManipulateDisplayRegion(displayWindow.Region);
			MoveAndResizeWindow(displayWindow, new NordeviaRect(position));
			await currentLayoutService.LayoutChangedAsync();
		}

		/// <summary>
		/// A null handle throws, but an empty one reaches the repository and then throws as
		/// unknown. The region is moved by switching template cells rather than by setting a
		/// rectangle.
		/// </summary>
		public async Task MoveWindowToWallTemplateCellAsync(string windowHandle, string areaName)
		{
			ValueGuard.ThrowIfNull(windowHandle, "windowHandle");
			ValueGuard.ThrowIfNullOrEmpty(areaName, "areaName");
			IDisplayWindow displayWindow = windowRepository.GetWindowByHandle(windowHandle);
			if (displayWindow == null)
			{
				throw new ArgumentException("MoveWindowToNewDesktopArea - Invalid Window Handle - " + windowHandle);
			}
			sourceAuthorisationService.AuthoriseManipulateDisplayRegion(displayWindow.Region);
			wallTemplateOperations.SwitchTemplateCells(displayWindow.Region, areaName);
			await currentLayoutService.LayoutChangedAsync();
		}

		public async Task<Rectangle> ChangeWindowStateAsync(string windowHandle, ChangeWindowStateRequest request)
		{
			IDisplayWindow displayWindow = GetDisplayWindow(windowHandle);
			sourceAuthorisationService.AuthoriseManipulateDisplayRegion(displayWindow.Region);
			return await ChangeWindowStateAsync(displayWindow, request.IsMaximised);
		}

		/// <summary>
		/// Returns the region's WindowRect after the move. This is the wall-clamped rectangle,
		/// which can differ from what SetMaximised or SetRestored returned.
		/// </summary>
		public async Task<Rectangle> ChangeWindowStateAsync(IDisplayWindow window, bool isMaximised)
		{
			NordeviaRect position = (isMaximised ? SetMaximised(window) : SetRestored(window));
			MoveAndResizeWindow(window, position);
			await currentLayoutService.LayoutChangedAsync();
			return window.Region.WindowRect.AsRectangle();
		}

		public async Task ChangeWindowZOrderAsync(string windowHandle, ChangeWindowZOrderRequest request)
		{
			IDisplayWindow window = GetDisplayWindow(windowHandle);
			sourceAuthorisationService.AuthoriseManipulateDisplayRegion(window.Region);
			// Any order position other than FrontMost sends the window to the back.
			if (request.OrderPosition == WindowZOrderPosition.FrontMost)
			{
				window?.BringToFront();
			}
			else
			{
				window?.SendToBack();
			}
			await currentLayoutService.LayoutChangedAsync();
		}

		/// <summary>
		/// Throws ArgumentException for a null or empty handle and for a handle the repository does
		/// not know. Callers can therefore rely on getting back a non-null window.
		/// </summary>
		private IDisplayWindow GetDisplayWindow(string windowHandle)
		{
			if (string.IsNullOrEmpty(windowHandle))
			{
				throw new ArgumentException("MoveWindowOperations - Null Window Handle");
			}
			IDisplayWindow displayWindow = windowRepository.GetWindowByHandle(windowHandle);
			if (displayWindow == null)
			{
				throw new ArgumentException("MoveWindowOperations - Invalid Window Handle - " + windowHandle);
			}
			return displayWindow;
		}

		private NordeviaRect SetMaximised(IDisplayWindow window)
		{
			return window.SetMaximised();
		}

		private NordeviaRect SetRestored(IDisplayWindow window)
		{
			return window.SetRestored();
		}

		/// <summary>
		/// Falls back to the current window rectangle when no restore position has been recorded.
		/// </summary>
		public NordeviaRect GetRestoredWindowPosition(IDisplayWindow window)
		{
			return window.RestorePosition ?? window.Region.WindowRect;
		}

		private void MoveAndResizeWindow(IDisplayWindow window, NordeviaRect position)
		{
			// Frames count on both sides. For example, with frames enabled and a thickness of 5,
			// the width must be at least 10 plus WindowMinimumSize.Width, and the same applies to
			// the height. With frames disabled only the minimum size applies.
			int totalFrameThickness = ((wallConfigService.WallConfig.FrameModel.FramesEnabled) ? (wallConfigService.WallConfig.FrameModel.Thickness * 2) : 0);
			if (position.Width < totalFrameThickness + WindowMinimumSize.Width || position.Height < totalFrameThickness + WindowMinimumSize.Height)
			{
				throw new InvalidSourceOperationException("100049");
			}
			// The requested rectangle is clamped by the region service. Size and position are then
			// both taken from the clamped result rather than from the request.
			NordeviaRect regionLocationWithinWallBounds = regionService.GetRegionLocationWithinWallBounds(new NewWindowRequest
			{
				Location = position.AsRectangle()
			});
			ResizeWindow(window, regionLocationWithinWallBounds.Size);
			MoveWindow(window, regionLocationWithinWallBounds.TopLeft);
		}

		private void MoveWindow(IDisplayWindow window, NordeviaPoint newPosition)
		{
			window.SetPosition(newPosition);
		}

		private void ResizeWindow(IDisplayWindow window, NordeviaSize newSize)
		{
			window.SetSize(newSize);
		}

		public void ResetWindowStateInformation()
		{
		}
	}
}

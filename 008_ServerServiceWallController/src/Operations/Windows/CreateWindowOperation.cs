/*
 * Creates a display window for a region and registers it. The factory builds the window and its
 * display region is initialised. Then, on the UI thread, the region is optionally placed in a wall
 * template cell, window and region event handlers are attached, and the window is added to the
 * repository. The Add comes last, so a window is only listed after its Closed handler is wired.
 */
using System.Threading.Tasks;
using Core.Infrastructure.Internals;
using Core.Utility;
using Server.Domain.Models.Templates;
using Server.Domain.Models.Windows;
using Server.Service.WallController.DisplayWindow;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Interfaces;
using Server.Service.WallController.Operations.Windows.Interfaces;

namespace Server.Service.WallController.Operations.Windows
{
	public class CreateWindowOperation : ICreateWindowOperation
	{
		private readonly IDisplayWindowRepository windowRepository;

		private readonly IDisplayWindowFactory windowFactory;

		private readonly IWindowEventHandler windowEventHandlers;

		private readonly IWallTemplateOperations wallTemplateOperations;

		private readonly IRegionEventHandler regionEventHandler;

		private readonly IWpfUiThreadService wpfUiThreadService;

		public CreateWindowOperation(IDisplayWindowRepository windowRepository, IDisplayWindowFactory windowFactory, IWindowEventHandler windowEventHandlers, IWallTemplateOperations wallTemplateOperations, IRegionEventHandler regionEventHandler, IWpfUiThreadService wpfUiThreadService)
		{
			this.windowRepository = windowRepository;
			this.windowFactory = windowFactory;
			this.windowEventHandlers = windowEventHandlers;
			this.wallTemplateOperations = wallTemplateOperations;
			this.regionEventHandler = regionEventHandler;
			this.wpfUiThreadService = wpfUiThreadService;
		}

		public async Task<IDisplayWindow> CreateWindowAsync(IDisplayRegion region, string areaName = "")
		{
			ValueGuard.ThrowIfNull(region, "region");
			IDisplayWindow displayWindow = windowFactory.CreateWindow(region);
			await displayWindow.InitialiseDisplayRegionAsync(region);
			await wpfUiThreadService.RunOnUiThreadBlockingAsync(delegate
			{
				// A blank or whitespace area name leaves the region where it is. A named area that
				// has no template cell skips the cell update, but UpdateRegionPosition is still
				// called with that name.
				if (!string.IsNullOrWhiteSpace(areaName))
				{
					IPositionalTemplateCell templateCellForCellName = wallTemplateOperations.GetTemplateCellForCellName(areaName);
					if (templateCellForCellName != null)
					{
						region.UpdateTemplateCellInfo(templateCellForCellName.Column, templateCellForCellName.Row);
					}
					wallTemplateOperations.UpdateRegionPosition(region, areaName);
				}
				windowEventHandlers.AttachEventHandlers(displayWindow);
				regionEventHandler.AttachEventHandlers(displayWindow.Region);
				windowRepository.Add(displayWindow);
			});
			return displayWindow;
		}

		/// <summary>
		/// Only closes the window on the UI thread. Removal from the repository is left to the
		/// Closed handler attached during creation.
		/// </summary>
		public async Task RemoveWindowForErrorSourceAsync(IDisplayWindow window)
		{
			await wpfUiThreadService.RunOnUiThreadBlockingAsync(window.Close);
		}
	}
}

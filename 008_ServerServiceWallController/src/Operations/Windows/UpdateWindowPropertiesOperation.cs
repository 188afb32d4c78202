/*
 * Turns a window's borders on or off by handle and reports a layout change. An empty handle, or
 * one the repository does not know, does nothing and reports no change.
 */
using System.Threading.Tasks;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Layouts;
using Server.Service.WallController.Operations.Windows.Interfaces;

namespace Server.Service.WallController.Operations.Windows
{
	public class UpdateWindowPropertiesOperation : IUpdateWindowPropertiesOperation
	{
		private readonly IDisplayWindowRepository windowRepository;

		private readonly ICurrentLayoutService currentLayoutService;

		public UpdateWindowPropertiesOperation(IDisplayWindowRepository windowRepository, ICurrentLayoutService currentLayoutService)
		{
			this.windowRepository = windowRepository;
			this.currentLayoutService = currentLayoutService;
		}

		public async Task UpdateWindowPropertiesAsync(string windowHandle, bool hasBorders)
		{
			if (string.IsNullOrEmpty(windowHandle))
			{
				return;
			}
			IDisplayWindow windowByHandle = windowRepository.GetWindowByHandle(windowHandle);
			if (windowByHandle != null)
			{
				// The window's own region is passed along with the border flag.
				windowByHandle.SetWindowBorders(hasBorders, windowByHandle.Region);
				await currentLayoutService.LayoutChangedAsync();
			}
		}
	}
}

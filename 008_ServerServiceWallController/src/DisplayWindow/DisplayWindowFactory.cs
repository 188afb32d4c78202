/*
 * Builds display windows on the WPF UI thread and hands each one the same shared services the
 * factory was given. CreateWindow blocks until the UI thread has created the window and applied
 * the region's border and transparency settings, then returns it to the caller. The factory stores
 * only those services and keeps no other state.
 */
namespace Server.Service.WallController.DisplayWindow
{
	using global::Core.Infrastructure.Internals;
	using global::Core.Utility;
	using Server.Core.Interface.Services;
	using Server.Domain.Models.Windows;
	using Server.Provider.Utility.Interfaces;
	using Server.Service.WallController.Interface.DisplayWindow;
	using Server.Service.WallController.Operations.Layouts;
	using Server.WebAPI.InternalInterface.Services;
	using System.Windows.Media;

	public class DisplayWindowFactory : IDisplayWindowFactory
	{
		private readonly ICallbackHubService callbackHubService;
		private readonly IProviderRepository providerRepository;
		private readonly IDisplayWindowRepository displayWindowRepository;
		private readonly IWallTopologyService wallTopologyService;
		private readonly Operations.Interfaces.IRegionEventHandler regionEventHandler;
		private readonly IWpfUiThreadService wpfUiThreadService;
		private readonly ICurrentLayoutService currentLayoutService;

		public DisplayWindowFactory(
			ICallbackHubService callbackHubService,
			IProviderRepository providerRepository,
			IDisplayWindowRepository displayWindowRepository,
			IWallTopologyService wallTopologyService,
			Operations.Interfaces.IRegionEventHandler regionEventHandler,
			IWpfUiThreadService wpfUiThreadService,
			ICurrentLayoutService currentLayoutService)
		{
			this.callbackHubService = callbackHubService;
			this.providerRepository = providerRepository;
			this.displayWindowRepository = displayWindowRepository;
			this.wallTopologyService = wallTopologyService;
			this.regionEventHandler = regionEventHandler;
			this.wpfUiThreadService = wpfUiThreadService;
			this.currentLayoutService = currentLayoutService;
		}

		/// <summary>
		/// The local variable is set inside the lambda and read only after RunOnUiThreadBlocking
		/// returns. WPF windows can only be created and changed on the dispatcher thread, so all
		/// three steps run there. Borders are turned on for every window style except None.
		/// </summary>
		public IDisplayWindow CreateWindow(IDisplayRegion region)
		{
			DisplayWindow displayWindow = null;
			this.wpfUiThreadService.RunOnUiThreadBlocking(() =>
			{
				displayWindow = this.CreateDisplayWindow();
				displayWindow.SetWindowBorders(region.WindowStyle != System.Windows.WindowStyle.None, region);
				this.SetWindowTransparency(displayWindow, region.IsTransparent);
			});

			return displayWindow;
		}

		/// <summary>
		/// Each window gets the same service instances the factory was built with, including the
		/// shared window repository.
		/// </summary>
		private DisplayWindow CreateDisplayWindow()
		{
			return new DisplayWindow(
				this.callbackHubService,
				this.providerRepository,
				this.displayWindowRepository,
				this.wallTopologyService,
				this.regionEventHandler,
				this.wpfUiThreadService,
				this.currentLayoutService);
		}

		/// <summary>
		/// A non-transparent region leaves the window's default background as it is, and nothing
		/// here resets it.
		/// </summary>
		private void SetWindowTransparency(DisplayWindow displayWindow, bool isTransparent)
		{
			if (isTransparent)
			{
				displayWindow.Background = Brushes.Transparent;
			}
		}
	}
}

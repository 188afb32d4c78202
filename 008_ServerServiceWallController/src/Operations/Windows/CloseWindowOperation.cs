/*
 * Closes display windows on the wall, one at a time or all together, and cleans up what they used.
 * It stops carousels, closes the active source instances and deletes temporary source definitions
 * that no instance still uses. Unless the caller suppresses it, it then reports a layout change. A
 * wall topology change closes every window. CloseAllWindowsAsync can then block for up to 500 ms
 * on an auto-reset handle, which the repository's ItemRemoved event sets once no display windows
 * remain.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Core.Infrastructure.Internals;
using Core.Utility;
using Server.Core.Interface.Models;
using Server.Core.Interface.Repositories;
using Server.Core.Interface.Services;
using Server.Domain.Enums;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Service.WallController.DisplayWindow;
using Server.Service.WallController.Interface.DisplayWindow;
using Server.Service.WallController.Operations.Carousel.Interfaces;
using Server.Service.WallController.Operations.Interfaces;
using Server.Service.WallController.Operations.Layouts;
using Server.Service.WallController.Operations.Windows.Interfaces;
using Server.WebAPI.Interface.Authorisation;
using Shared.Sources.Interfaces;

namespace Server.Service.WallController.Operations.Windows
{
	public class CloseWindowOperation : ICloseWindowOperation
	{
		private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();

		private readonly IDisplayWindowRepository windowRepository;

		private readonly ICarouselFunctions carouselFunctions;

		private readonly ICurrentLayoutService currentLayoutService;

		private readonly ICurrentLayoutOperations layoutOperations;

		private readonly ISourceAuthorisationService sourceAuthorisationService;

		private readonly ISourceDefinitionRepository sourceDefinitionRepository;

		private readonly ISourceDefinitionService sourceDefinitionService;

		private readonly ISourceInstanceRepository sourceInstanceRepository;

		private readonly IWpfUiThreadService wpfUiThreadService;

		private readonly object synchronisationObject = new object();

		/// <summary>
		/// Auto-reset and initially unset. WindowRepositoryOnItemRemoved sets it when the
		/// repository empties, and CloseAllWindowsAsync waits on it.
		/// </summary>
		private readonly EventWaitHandle winRepoEmpty;

		public CloseWindowOperation(IDisplayWindowRepository windowRepository, ICarouselFunctions carouselFunctions, ICurrentLayoutService currentLayoutService, ICurrentLayoutOperations layoutOperations, ISourceAuthorisationService sourceAuthorisationService, ISourceDefinitionRepository sourceDefinitionRepository, ISourceDefinitionService sourceDefinitionService, ISourceInstanceRepository sourceInstanceRepository, IWallTopologyService wallTopologyService, IWpfUiThreadService wpfUiThreadService)
		{
			this.windowRepository = windowRepository;
			this.carouselFunctions = carouselFunctions;
			this.layoutOperations = layoutOperations;
			this.currentLayoutService = currentLayoutService;
			this.sourceAuthorisationService = sourceAuthorisationService;
			this.sourceDefinitionRepository = sourceDefinitionRepository;
			this.sourceDefinitionService = sourceDefinitionService;
			this.sourceInstanceRepository = sourceInstanceRepository;
			this.wpfUiThreadService = wpfUiThreadService;
			// Every wall topology change closes all windows with the default arguments, so the
			// last open layout change is not suppressed.
			wallTopologyService.WallTopologyChanged += async delegate
			{
				await OnWallTopologyChanged();
			};
			winRepoEmpty = new EventWaitHandle(initialState: false, EventResetMode.AutoReset);
		}

		public async Task CloseWindowAsync(string windowHandle, bool enforceSecurity = false)
		{
			ValueGuard.ThrowIfNullOrEmpty(windowHandle, "windowHandle");
			await CloseWindowAsync(windowHandle, skipWallContentChanged: false, enforceSecurity);
		}

		/// <summary>
		/// Returns without action for an unknown id or for any definition that is not Temporary. A
		/// temporary child's parent is also deleted if it is temporary and no instance refers to
		/// it.
		/// </summary>
		public async Task DeleteTransientSourceForWindowInError(Guid sourceId)
		{
			ISourceDefinition sourceDefinition = sourceDefinitionRepository.GetSourceDefinitionById(sourceId);
			if (sourceDefinition == null || sourceDefinition.Lifetime != SourceDefinitionLifetime.Temporary)
			{
				return;
			}
			await DeleteSourceDefinitionIfNoRemainingInstances(sourceDefinition);
			if (sourceDefinition is IChildSourceDefinition childSourceDefinition && childSourceDefinition.ParentSourceDefinition.Lifetime == SourceDefinitionLifetime.Temporary)
			{
				await DeleteSourceDefinitionIfNoRemainingInstances(childSourceDefinition.ParentSourceDefinition);
			}
		}

		/// <summary>
		/// The per-window closes run concurrently and skip the layout-changed notification. This
		/// method never raises that notification itself.
		/// </summary>
		public async Task CloseAllWindowsAsync(bool suppressLastOpenLayoutChange = false)
		{
			await layoutOperations.ClearOpenLayoutInfoAsync(suppressLastOpenLayoutChange);
			List<Task> tasks = new List<Task>();
			foreach (IDisplayWindow displayWindow in windowRepository.DisplayWindows)
			{
				tasks.Add(CloseWindowAsync(displayWindow, skipWallContentChanged: true));
			}
			await Task.WhenAll(tasks);
			// Instances still present after every window has closed are logged and cleaned up one
			// by one. ToList takes a copy, so the cleanup never changes the collection being
			// looped over. An attached debugger is then paused.
			if (sourceInstanceRepository.SourceInstances.Count > 0)
			{
				foreach (ISourceInstance sourceInstance in sourceInstanceRepository.SourceInstances.ToList())
				{
					logger.Warn("Closing Orphaned/still open sources " + sourceInstance.SourceDefinition.Identity);
					await sourceInstance.CleanUpSource();
				}
				if (Debugger.IsAttached)
				{
					Debugger.Break();
				}
			}
			// While windows remain, the method waits up to 500 ms for ItemRemoved to report an
			// empty repository. It returns after the timeout either way, and the handler is
			// detached again.
			lock (synchronisationObject)
			{
				if (windowRepository.DisplayWindows.Any())
				{
					windowRepository.ItemRemoved += WindowRepositoryOnItemRemoved;
					winRepoEmpty.WaitOne(TimeSpan.FromMilliseconds(500.0));
					windowRepository.ItemRemoved -= WindowRepositoryOnItemRemoved;
				}
			}
		}

		private void WindowRepositoryOnItemRemoved(object sender, EventArgs e)
		{
			if (!windowRepository.DisplayWindows.Any())
			{
				winRepoEmpty.Set();
			}
		}

		private async Task OnWallTopologyChanged()
		{
			await CloseAllWindowsAsync();
		}

		/// <summary>
		/// Closes the window's sources without closing the window itself. It then empties its
		/// sub-regions and source list, so the window stays open with no content. No layout change
		/// is reported.
		/// </summary>
		public async Task CloseWindowSourcesAsync(IDisplayWindow window)
		{
			await CloseWindowInternalAsync(window, onlyCloseSources: true, skipWallContentChanged: true);
			window.Region.Regions.Clear();
			window.Region.Sources.Clear();
		}

		private async Task CloseWindowAsync(IDisplayWindow window, bool skipWallContentChanged = false)
		{
			await CloseWindowInternalAsync(window, onlyCloseSources: false, skipWallContentChanged);
		}

		/// <summary>
		/// A null window returns quietly, and a null region is logged and then ignored. The
		/// carousel is stopped first, before any of the window's sources are closed.
		/// </summary>
		private async Task CloseWindowInternalAsync(IDisplayWindow window, bool onlyCloseSources, bool skipWallContentChanged)
		{
			if (window == null)
			{
				return;
			}
			IDisplayRegion region = window.Region;
			if (region == null)
			{
				logger.Info("Region was null on window being closed.");
				return;
			}
			await carouselFunctions.StopCarouselAsync(region, false);
			// A split window is handled only through its sub-regions. For example, a window with
			// four sub-regions closes the instances scheduled in those four, and the top region's
			// own Sources list is not visited. An unsplit window uses its own region.
			List<IDisplayRegion> displayRegions = ((window.Region.Regions.Count != 0) ? window.Region.Regions : new List<IDisplayRegion> { window.Region });
			foreach (ISourceSchedule schedule in displayRegions.SelectMany((IDisplayRegion r) => r.Sources.Where((ISourceSchedule s) => s.Instance != null)))
			{
				await window.CloseActiveSourceAsync(schedule.Instance);
			}
			if (!onlyCloseSources)
			{
				// Content is cleared and the window closed on the UI thread. Closing raises the
				// window's Closed event, which WindowEventHandler uses to remove the window from
				// the repository.
				await wpfUiThreadService.RunOnUiThreadBlockingAsync(async delegate
				{
					await window.ClearContentPresentersContent();
					window.Close();
				});
			}
			// Temporary definitions are checked after the active sources are closed. A definition
			// that any instance in the repository still references is kept.
			foreach (ISourceDefinition sourceDefinition in region.AllSourceDefinitionsIncludingNested.Where((ISourceDefinition s) => s.Lifetime == SourceDefinitionLifetime.Temporary))
			{
				await DeleteSourceDefinitionIfNoRemainingInstances(sourceDefinition);
				if (sourceDefinition is IChildSourceDefinition childSourceDefinition && childSourceDefinition.ParentSourceDefinition.Lifetime == SourceDefinitionLifetime.Temporary)
				{
					await DeleteSourceDefinitionIfNoRemainingInstances(childSourceDefinition.ParentSourceDefinition);
				}
			}
			if (!skipWallContentChanged)
			{
				await currentLayoutService.LayoutChangedAsync();
			}
		}

		/// <summary>
		/// All on an empty sequence returns true, so with no source instances at all the definition
		/// is always deleted. Matching uses Equals on the definition.
		/// </summary>
		private async Task DeleteSourceDefinitionIfNoRemainingInstances(ISourceDefinition sourceDefinition)
		{
			if (sourceInstanceRepository.SourceInstances.Select((ISourceInstance i) => i.SourceDefinition).All((ISourceDefinition s) => !s.Equals(sourceDefinition)))
			{
				await sourceDefinitionService.DeleteSourceDefinitionAsync(sourceDefinition);
			}
		}

		/// <summary>
		/// An unknown handle is ignored without error. When security is enforced, authorisation
		/// runs before anything is closed.
		/// </summary>
		private async Task CloseWindowAsync(string windowHandle, bool skipWallContentChanged = false, bool enforceSecurity = false)
		{
			IDisplayWindow window = windowRepository.GetWindowByHandle(windowHandle);
			if (window != null)
			{
				if (enforceSecurity)
				{
					sourceAuthorisationService.AuthoriseManipulateDisplayRegion(window.Region);
				}
				await CloseWindowAsync(window, skipWallContentChanged);
			}
		}

		/// <summary>
		/// Matches by SourceDefinitionId in a window's own sources or in its direct sub-regions.
		/// The regions are collected first and closed afterwards. A single layout change is
		/// reported at the end, even when no window matched.
		/// </summary>
		public async Task CloseAllWindowsContainingSourceDefinitionAsync(ISourceDefinition sourceDefinition)
		{
			IReadOnlyList<IDisplayWindow> displayWindows = windowRepository.DisplayWindows;
			List<IDisplayRegion> regionsToClose = new List<IDisplayRegion>();
			foreach (IDisplayWindow displayWindow in displayWindows)
			{
				if (displayWindow.Region.Sources.Any((ISourceSchedule x) => x.Definition.SourceDefinitionId == sourceDefinition.SourceDefinitionId) || displayWindow.Region.Regions.Any((IDisplayRegion r) => r.Sources.Any((ISourceSchedule x) => x.Definition.SourceDefinitionId == sourceDefinition.SourceDefinitionId)))
				{
					regionsToClose.Add(displayWindow.Region);
				}
			}
			foreach (IDisplayRegion region in regionsToClose)
			{
				await CloseWindowAsync(region.WindowHandle, skipWallContentChanged: true);
			}
			await currentLayoutService.LayoutChangedAsync();
		}
	}
}

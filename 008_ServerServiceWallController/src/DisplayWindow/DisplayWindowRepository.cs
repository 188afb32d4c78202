/*
 * Tracks open display windows in a concurrent dictionary keyed by the window handle of each
 * top-level region, and looks them up by region, handle, command-line window number or child
 * region. Region-based lookups first walk up to the top-level parent, so a child region resolves
 * to the window that holds it. It also holds the current wall frame model: TurnFrameOnOrUpdate
 * stores it only if every window can fit the frame, and Add and ReapplyFrame later apply it to
 * single windows. GetWindowsByZOrder uses user32 to list windows from top to bottom.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using Core.Utility;
using Core.Utility.Interfaces;
using Server.Domain.Models.Frame;
using Server.Domain.Models.Windows;
using Server.Service.WallController.Constants;
using Server.Service.WallController.Interface.DisplayWindow;

namespace Server.Service.WallController.DisplayWindow
{
	public class DisplayWindowRepository : IDisplayWindowRepository
	{
		private readonly ConcurrentDictionary<string, IDisplayWindow> windowDictionary;
		private readonly IUser32 user32;
		/// <summary>
		/// Null while frames are off; set only by a successful TurnFrameOnOrUpdate.
		/// </summary>
		private WallFrameModel frameModel;

		public DisplayWindowRepository(IUser32 user32)
		{
			this.windowDictionary = new ConcurrentDictionary<string, IDisplayWindow>();
			this.user32 = user32;
			this.frameModel = null;
		}
		public event EventHandler ItemRemoved;
		/// <summary>
		/// Copies the values into a new list on every access, so loops over it work on a snapshot.
		/// </summary>
		public IReadOnlyList<IDisplayWindow> DisplayWindows => this.windowDictionary.Values.ToList().AsReadOnly();

		public IReadOnlyDictionary<string, IDisplayWindow> Items => this.windowDictionary;

		public IDisplayWindow this[DisplayRegion region] => this.GetWindowByRegion(region);

		/// <summary>
		/// A window whose handle is already present replaces the old entry without raising
		/// ItemRemoved. A new window gets the stored frame only when frames are enabled.
		/// </summary>
		public void Add(IDisplayWindow window)
		{
			ValueGuard.ThrowIfNull(window, nameof(window));
			this.windowDictionary.AddOrUpdate(window.Region.WindowHandle, window, (k, v) => window);

			if (this.frameModel == null || !this.frameModel.FramesEnabled)
			{
				return;
			}

			window.TurnFrameOnOrUpdate(this.frameModel);
		}

		public bool Exists(DisplayRegion region)
		{
			var topLevelRegion = region.GetTopLevelParentRegion();
			return this.windowDictionary.ContainsKey(topLevelRegion.WindowHandle);
		}

		/// <summary>
		/// Windows numbered -1 are skipped. SingleOrDefault throws if more than one window has the
		/// requested number.
		/// </summary>
		public IDisplayRegion WindowIdIsActive(int windowId)
		{
			return this.DisplayWindows
				.Where(displayWindow => displayWindow.Region.WindowProperties.CommandLineWindowNumber != -1)
				.Select(displayWindow => displayWindow.Region)
				.SingleOrDefault(i => i.WindowProperties.CommandLineWindowNumber == windowId);
		}

		public IDisplayWindow GetWindowByRegion(IDisplayRegion region)
		{
			var topLevelRegion = region.GetTopLevelParentRegion();
			return this.GetWindowByHandle(topLevelRegion.WindowHandle);
		}

		public IDisplayWindow GetWindowByHandle(string windowHandle)
		{
			if (!string.IsNullOrEmpty(windowHandle) && this.windowDictionary.TryGetValue(windowHandle, out var window))
			{
				return window;
			}

			return null;
		}

		/// <summary>
		/// Searches the top-level regions and then their direct children only; deeper descendants
		/// are not checked.
		/// </summary>
		public IDisplayRegion FindDisplayRegionById(Guid displayRegionId)
		{
			return this.DisplayWindows
				.Select(d => d.Region)
				.Concat(this.DisplayWindows.SelectMany(d => d.Region?.Regions))
				.FirstOrDefault(d => d.DisplayRegionId == displayRegionId);
		}

		public IDisplayRegion FindDisplayRegionBySourceInstanceId(Guid sourceInstanceId)
		{
			return this.DisplayWindows
				.Select(d => d.Region)
				.Concat(this.DisplayWindows.SelectMany(d => d.Region?.Regions))
				.FirstOrDefault(d => d.CurrentSource?.Instance?.SourceInstanceId == sourceInstanceId);
		}

		/// <summary>
		/// Zero and negative numbers always return null.
		/// </summary>
		public IDisplayWindow GetWindowByWindowNumber(int windowNumber)
		{
			if (windowNumber > 0)
			{
				return this.windowDictionary.Values.FirstOrDefault(x => x.Region.WindowProperties.CommandLineWindowNumber == windowNumber);
			}

			return null;
		}

		/// <summary>
		/// ItemRemoved fires only when an entry was actually removed; a missing region or handle
		/// returns null with no event.
		/// </summary>
		public IDisplayWindow Remove(IDisplayRegion region)
		{
			var topLevelRegion = region?.GetTopLevelParentRegion();

			if (string.IsNullOrEmpty(topLevelRegion?.WindowHandle))
			{
				return null;
			}

			if (this.windowDictionary.TryRemove(topLevelRegion.WindowHandle, out var window))
			{
				this.ItemRemoved?.Invoke(this, EventArgs.Empty);
			}

			return window;
		}

		/// <summary>
		/// Returns the smallest positive number not already used, ignoring -1 entries.
		/// </summary>
		public int GenerateNextCommandLineWindowId()
		{
			var listOfNumbers = this.DisplayWindows.Where(displayWindow => displayWindow.Region.WindowProperties.CommandLineWindowNumber != -1)
				.Select(displayWindow => displayWindow.Region.WindowProperties.CommandLineWindowNumber).ToList();
			var nextNumber = this.FindNextUniqueNumber(listOfNumbers);

			return nextNumber;
		}

		public void UnanchorOpenWindows()
		{
			foreach (var window in this.DisplayWindows)
			{
				window.UnanchorWindow();
			}
		}

		/// <summary>
		/// Finds the next number that's not in order.
		/// 1. 1, 2, 3, and 5 would return 4
		/// 2. 1, 2, and 3 would return 4
		/// </summary>
		private int FindNextUniqueNumber(List<int> listOfNumbers)
		{
			// With n numbers, a gap must lie in 1..n, so the loop checks only that range. For 1,
			// 2, 2 it returns 3; for an empty list it returns 1; for 1, 2, 3 it falls through and
			// returns 4.
			listOfNumbers.Sort();
			var nextNumber = 1;
			var maxNumber = listOfNumbers.Count;
			while (nextNumber <= maxNumber)
			{
				if (!listOfNumbers.Contains(nextNumber))
				{
					return nextNumber;
				}

				nextNumber++;
			}

			return nextNumber;
		}

		public List<IDisplayWindow> GetWindowsByZOrder()
		{
			// The cast requires every stored window to be the concrete DisplayWindow, because its
			// native handle is needed.
			var windows = this.DisplayWindows.Cast<DisplayWindow>().ToList();

			var dictionaryWithWindowHandleAsKey = windows.ToDictionary(win => new WindowInteropHelper(win).Handle);

			var sortedWindows = new List<IDisplayWindow>();
			var window = this.user32.GetTopmostWindow();

			// Walks the desktop window list from the topmost window down. Only windows this
			// repository owns are kept, in that order.
			while (window != IntPtr.Zero)
			{
				if (dictionaryWithWindowHandleAsKey.ContainsKey(window))
				{
					sortedWindows.Add(dictionaryWithWindowHandleAsKey[window]);
				}

				window = this.user32.GetNextWindow(window);
			}

			// Windows never reached in the walk are appended at the end, so the result always
			// holds every stored window.
			var diff = windows.Cast<IDisplayWindow>().Except(sortedWindows).ToList();
			if (diff.Any())
			{
				sortedWindows.AddRange(diff);
			}

			return sortedWindows;
		}

		public void ReapplyFrame(IDisplayRegion displayRegion)
		{
			var windowToUpdate = this.GetWindowByRegion(displayRegion);
			if (windowToUpdate == null)
			{
				return;
			}

			// Unlike Add, this step does not check FramesEnabled; any stored model is applied.
			if (this.frameModel == null)
			{
				return;
			}

			windowToUpdate.TurnFrameOnOrUpdate(this.frameModel);
		}

		public bool TurnFrameOnOrUpdate(WallFrameModel frameModel)
		{
			// The first pass only checks sizes. For example, a width of 200 with a thickness of 25
			// leaves 150, which is below 160, so it returns false before any window or the stored
			// model changes.
			foreach (var window in this.DisplayWindows)
			{
				var winRect = window.Region.WindowRect;
				var totalBorderThickness = 2 * frameModel.Thickness;
				if (winRect.Width - totalBorderThickness < WindowMinimumSize.Width ||
					winRect.Height - totalBorderThickness < WindowMinimumSize.Height)
				{
					return false;
				}
			}

			this.frameModel = frameModel;
			foreach (var window in this.DisplayWindows)
			{
				window.TurnFrameOnOrUpdate(frameModel);
			}

			return true;
		}

		/// <summary>
		/// Clearing the model means windows added later get no frame.
		/// </summary>
		public void TurnFrameOff()
		{
			this.frameModel = null;
			foreach (var window in this.DisplayWindows)
			{
				window.TurnFrameOff();
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core.Utility;
using NativeAPIs.SolletroDesktopManaged;
using NativeAPIs.SolletroDesktopManaged.Native;
 
namespace NativeAPIs.SolletroDesktopEasy
{
	public class SolletroDesktop : ISolletroDesktop
	{
		public SolletroDesktop()
		{
			SolletroDesktopApi = new SolletroDesktopManaged.SolletroDesktopManaged();
			NordeviaScreens = new List<ISolletroScreen>();
			ControlScreens = new List<Screen>();
			DisplayGroups = new List<ISolletroDisplayGroup>();
		}

		public List<ISolletroScreen> NordeviaScreens { get; set; }

		public List<Screen> ControlScreens { get; set; }

		public Rectangle NordeviaBounds { get; set; }

		public List<ISolletroDisplayGroup> DisplayGroups { get; set; }

		public bool DisplayGroupsSupported { get; private set; }

		public bool IsWddm { get; private set; }

		/// <summary>
		///   Provides access to the native SOLLETRO Desktop API.
		/// </summary>
		internal SolletroDesktopManaged.SolletroDesktopManaged SolletroDesktopApi { get; set; }

		/// <summary>
		///   Populates the current solution with the relevant screen configurations.
		/// </summary>
		public void Initialise()
		{
			try
			{
				SolletroDesktopApi.Load();
				if (InitialiseNordeviaScreens() == false) { return; }
				InitialiseControlScreens();
				InitialiseDisplayGroups();
				IsWddm = GetIsWddm();
			}
			catch (ArgumentNullException ex)
			{
				throw new ArgumentNullException("SolletroDesktop::Initialise", ex);
			}

			if (NordeviaScreens.Count > 0)
			{
				NordeviaBounds = GetNordeviaDesktopBounds();
			}
		}

		private bool GetIsWddm()
		{
			try
			{
				return SolletroDesktopApi.ThrowIfNull(nameof(SolletroDesktopApi)).IsWddm();
			}
			catch (EntryPointNotFoundException)
			{
				return false;
			}
		}

		/// <summary>
		///   Obtains information about the connected nordevia screens.
		/// </summary>
		/// <returns> True if the nordevia screens were successfully initialised, otherwise false. </returns>
		private bool InitialiseNordeviaScreens()
		{
			try
			{
				SolletroDesktopApi.ThrowIfNull(nameof(SolletroDesktopApi)).SetActiveWall((string)null);
			}
			catch (EntryPointNotFoundException)
			{
				return false;
			}

			NordeviaScreens.Clear();

			//Iterate through each connected nordevia screen, extracting the relevant data from exported DLL methods.
			int numberOfScreens = SolletroDesktopApi.ThrowIfNull(nameof(SolletroDesktopApi)).GetNumberOfNordeviaScreens();
			for (int screenIndex = 0; screenIndex < numberOfScreens; screenIndex++)
			{
				//There is a DLL method to obtain the information for a particular screen.
				NativeScreenInfo screenInfo = SolletroDesktopApi.ThrowIfNull(nameof(SolletroDesktopApi)).GetNordeviaScreenInformation(Convert.ToUInt32(screenIndex));

				//All DLL methods return X and Y values containing group origins, therefore these need to be transformed.
				Point desktopScreenOrigin = GroupToDesktopOrigin(new Point((int)screenInfo.OffsetX, (int)screenInfo.OffsetY));
				Point desktopVisibleOrigin = GroupToDesktopOrigin(new Point((int)screenInfo.VisibleOffsetX, (int)screenInfo.VisibleOffsetY));

				var screenNew = new SolletroScreen(screenInfo, desktopScreenOrigin, desktopVisibleOrigin);
				NordeviaScreens.Add(screenNew);
			}
			return true;
		}

		private Point GroupToDesktopOrigin(Point groupOrigin)
		{
			return SolletroDesktopApi.ThrowIfNull(nameof(SolletroDesktopApi)).TransformCoordinate(groupOrigin, DgcdtTransformation.GroupToDesktop);
		}

		/// <summary>
		///   Obtains an information about local (non-nordevia) screens.
		/// </summary>
		private void InitialiseControlScreens()
		{
			ControlScreens.Clear();
			foreach (Screen screen in Screen.AllScreens)
			{
				if (SolletroDesktopApi.ThrowIfNull(nameof(SolletroDesktopApi)).IsNordeviaDisplay(screen.DeviceName) == false)
				{
					ControlScreens.Add(screen);
				}
			}
		}

		private void InitialiseDisplayGroups()
		{
			DisplayGroups.Clear();
			if (ReadDisplayGroups() == false) { return; }
			AddScreensToGroups();
		}

		private bool ReadDisplayGroups()
		{
			try
			{
				var groups = SolletroDesktopApi.GetDisplayGroups();
				foreach (var group in groups)
				{
					DisplayGroups.Add(new SolletroDisplayGroup(group));
				}
				DisplayGroupsSupported = true;
			}
			catch (EntryPointNotFoundException)
			{
				DisplayGroupsSupported = false;
			}
			return DisplayGroupsSupported;
		}

		private void AddScreensToGroups()
		{
			foreach (ISolletroDisplayGroup displayGroup in DisplayGroups)
			{
				foreach (ISolletroScreen screen in NordeviaScreens)
				{
					if (IsScreenWithinGroupBounds(screen, displayGroup))
					{
						AdjustScreenOriginRelativeToGroup(screen, displayGroup);
						displayGroup.Screens.Add(screen);
					}
				}
			}
		}

		/// <summary>
		/// Adjust a screens X, Y and visible X, Y coordinates to be relative to the provided group.
		/// </summary>
		private void AdjustScreenOriginRelativeToGroup(ISolletroScreen screen, ISolletroDisplayGroup group)
		{
			var x = screen.RelativeGroupLocation.X - group.DesktopRectangle.X;
			var y = screen.RelativeGroupLocation.Y - group.DesktopRectangle.Y;
			screen.RelativeGroupLocation = new Rectangle(x, y, screen.RelativeGroupLocation.Width, screen.RelativeGroupLocation.Height);

			x = screen.RelativeGroupVisibleLocation.X - group.DesktopRectangle.X;
			y = screen.RelativeGroupVisibleLocation.Y - group.DesktopRectangle.Y;
			screen.RelativeGroupVisibleLocation = new Rectangle(x, y, screen.RelativeGroupVisibleLocation.Width, screen.RelativeGroupVisibleLocation.Height);
		}

		/// <summary>
		/// Determines if the whole desktop area of the screen lies within the bounds of the display group
		/// </summary>
		private bool IsScreenWithinGroupBounds(ISolletroScreen screen, ISolletroDisplayGroup group)
		{
			return group.DesktopRectangle.Contains(screen.RelativeDesktopLocation);
		}

		/// <summary>
		///   Obtains a boundary rectangle which encompasses all of the available nordevia screens.
		/// </summary>
		private Rectangle GetNordeviaDesktopBounds()
		{
			int minLeft = NordeviaScreens.Min(screen => screen.RelativeDesktopLocation.Left);
			int minTop = NordeviaScreens.Min(screen => screen.RelativeDesktopLocation.Top);
			int maxRight = NordeviaScreens.Max(screen => screen.RelativeDesktopLocation.Right);
			int maxBottom = NordeviaScreens.Max(screen => screen.RelativeDesktopLocation.Bottom);
			var solletroDesktopBoundary = Rectangle.FromLTRB(minLeft, minTop, maxRight, maxBottom);
			return solletroDesktopBoundary;
		}
	}
}

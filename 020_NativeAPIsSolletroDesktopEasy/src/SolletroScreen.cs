using System;
using System.Drawing;
using Core.Utility;
using NativeAPIs.SolletroDesktopManaged.Native;
using Point = System.Drawing.Point;

namespace NativeAPIs.SolletroDesktopEasy
{
	/// <summary>
	/// This class represents a PC monitor.
	/// </summary>
	public class SolletroScreen : ISolletroScreen
	{
		#region Constants

		/// <summary>
		/// Flag which indicates that a screen is the master holder of screen outline information.
		/// </summary>
		internal const int ScreenFlagMaster = 0x01;

		#endregion Constants

		#region Constructors
		
		/// <summary>
		/// Initialise a new instance of <see cref="SolletroScreen"/>.
		/// </summary>
		/// <param name="screenData">The native Solletro screen structure containing the screen information.</param>
		/// <param name="windowsDesktopScreenOrigin">The location of the screen in desktop terms where 0,0 is the top left of the virtual desktop.</param>
		/// <param name="windowsVisibleDesktopScreenOrigin">The location of the active viewport of the screen in desktop terms where 0,0 is the top left of the virtual desktop.</param>
		public SolletroScreen(NativeScreenInfo screenData, Point windowsDesktopScreenOrigin, Point windowsVisibleDesktopScreenOrigin)
		{
			screenData.ThrowIfNull(nameof(screenData));

			IsMasterScreen = (screenData.Flags & ScreenFlagMaster) == ScreenFlagMaster;

			RefreshRate = screenData.RefreshRate;
			BitsPerPixel = screenData.BitsPerPixel;
			RelativeGroupLocation = new Rectangle((int)screenData.OffsetX, (int)screenData.OffsetY, (int)screenData.ResolutionX, (int)screenData.ResolutionY);
			RelativeGroupVisibleLocation = new Rectangle((int)screenData.VisibleOffsetX, (int)screenData.VisibleOffsetY, (int)screenData.VisibleResolutionX, (int)screenData.VisibleResolutionY);
			RelativeDesktopLocation = new Rectangle(windowsDesktopScreenOrigin.X, windowsDesktopScreenOrigin.Y, (int)screenData.ResolutionX, (int)screenData.ResolutionY);
			RelativeDesktopVisibleLocation = new Rectangle(windowsVisibleDesktopScreenOrigin.X, windowsVisibleDesktopScreenOrigin.Y, (int)screenData.VisibleResolutionX, (int)screenData.VisibleResolutionY);
			BootOrder = screenData.BootOrder;
			ScreenOrder = screenData.ScreenOrder;
			IsDisplayManagementSupported = screenData.IsDisplayManagementSupported;
			IsDisplayManagementConfigured = screenData.IsDisplayManagementConfigured;
			DisplayConnectionString = screenData.DisplayConnectionString;
		}

		#endregion

		/// <summary>
		/// Returns true of the visible screen area matches the physical screen dimensions, otherwise false.
		/// </summary>
		public bool IsFullScreenVisible => RelativeDesktopLocation == RelativeDesktopVisibleLocation;

		/// <summary>
		/// True if the screen is the master holder of screen outline information, otherwise false.
		/// </summary>
		public bool IsMasterScreen { get; set; }

		/// <summary>
		/// The refresh rate of the display group, measured in times per second.
		/// </summary>
		public short RefreshRate { get; set; }

		/// <summary>
		/// The bits per pixel used by the display group.
		/// </summary>
		public short BitsPerPixel { get; set; }

		/// <summary>
		/// The relative location of the screen on the Windows virtual desktop.
		/// <remarks>
		///   Even in situations where the display group top left origin is not at 0,0 of the windows virtual desktop, every screen location will
		///   be reflective of its relative offset to 0,0 of the Windows virtual desktop.
		///   Relative desktop visible location provides the boundaries of the viewport size, for operating systems which override resolution as
		///   freely provided by WDDM Gen2.
		/// </remarks>
		/// </summary>
		public Rectangle RelativeDesktopLocation { get; set; }

		/// <summary>
		/// Dimensions of the visible viewport on the Windows virtual desktop
		/// </summary>
		public Rectangle RelativeDesktopVisibleLocation { get; set; }

		/// <summary>
		/// Relative screen location within its display group, as a concatenation from the top-left of the display group.
		/// </summary>
		public Rectangle RelativeGroupLocation { get; set; }

		/// <summary>
		/// Relative visible screen location within its display group, as a concatenation from the top-left of the display group.
		/// </summary>
		public Rectangle RelativeGroupVisibleLocation { get; set; }

		/// <summary>
		/// The order of this screen in the boot-up sequence.
		/// </summary>
		public short BootOrder { get; set; }

		/// <summary>
		/// Sequential identifier for a screen in a display group, represented as an array index, starting at 0.
		/// </summary>
		public short ScreenOrder { get; set; }

		/// <summary>
		/// True if the screen supports display management, otherwise false.
		/// </summary>
		public bool IsDisplayManagementSupported { get; set; }

		/// <summary>
		/// Lets you know if screens have been programmed for a display configuration that has been configured by a provided configuration tool.
		/// </summary>
		public bool IsDisplayManagementConfigured { get; set; }

		/// <summary>
		/// Pretty Identifier to point to the screen.
		/// </summary>
		public string DisplayConnectionString { get; set; }
	}

}

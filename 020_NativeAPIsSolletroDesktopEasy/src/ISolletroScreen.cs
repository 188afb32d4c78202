using System.Drawing;

namespace NativeAPIs.SolletroDesktopEasy
{
	public interface ISolletroScreen
	{
		/// <summary>
		/// Returns true of the visible screen area matches the physical screen dimensions, otherwise false.
		/// </summary>
		bool IsFullScreenVisible { get; }

		/// <summary>
		/// True if the screen is the master holder of screen outline information, otherwise false.
		/// </summary>
		bool IsMasterScreen { get; set; }

		/// <summary>
		/// The refresh rate of the display group, measured in times per second.
		/// </summary>
		short RefreshRate { get; set; }

		/// <summary>
		/// The bits per pixel used by the display group.
		/// </summary>
		short BitsPerPixel { get; set; }

		/// <summary>
		/// The relative location of the screen on the Windows virtual desktop.
		/// <remarks>
		///   Even in situations where the display group top left origin is not at 0,0 of the windows virtual desktop, every screen location will
		///   be reflective of its relative offset to 0,0 of the Windows virtual desktop.
		///   Relative desktop visible location provides the boundaries of the viewport size, for operating systems which override resolution as
		///   freely provided by WDDM Gen2.
		/// </remarks>
		/// </summary>
		Rectangle RelativeDesktopLocation { get; set; }

		/// <summary>
		/// Dimensions of the visible viewport on the Windows virtual desktop
		/// </summary>
		Rectangle RelativeDesktopVisibleLocation { get; set; }

		/// <summary>
		/// Relative screen location within its display group, as a concatenation from the top-left of the display group.
		/// </summary>
		Rectangle RelativeGroupLocation { get; set; }

		/// <summary>
		/// Relative visible screen location within its display group, as a concatenation from the top-left of the display group.
		/// </summary>
		Rectangle RelativeGroupVisibleLocation { get; set; }

		/// <summary>
		/// The order of this screen in the boot-up sequence.
		/// </summary>
		short BootOrder { get; set; }

		/// <summary>
		/// Sequential identifier for a screen in a display group, represented as an array index, starting at 0.
		/// </summary>
		short ScreenOrder { get; set; }

		/// <summary>
		/// True if the screen supports display management, otherwise false.
		/// </summary>
		bool IsDisplayManagementSupported { get; set; }

		/// <summary>
		/// Lets you know if screens have been programmed for a display configuration that has been configured by a provided configuration tool.
		/// </summary>
		bool IsDisplayManagementConfigured { get; set; }

		/// <summary>
		/// Pretty Identifier to point to the screen.
		/// </summary>
		string DisplayConnectionString { get; set; }
	}

}

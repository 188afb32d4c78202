/*
 * Sets frame thickness, whether frames are enabled and their ARGB colour.
 */
namespace DesktopServer.WebAPI.Interface.Models.Requests
{
	public class UpdateWallFrameRequest
	{
		public int Thickness { get; set; }
		public bool FramesEnabled { get; set; }
		public ColourDto WallFrameColour { get; set; }
	}
}

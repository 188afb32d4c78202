/*
 * Holds the smallest window width and height a frame may leave inside a window.
 */
namespace Server.Service.WallController.Constants
{
	public class WindowMinimumSize
	{
		public static int Width => 160;

		public static int Height => 120;
	}
}

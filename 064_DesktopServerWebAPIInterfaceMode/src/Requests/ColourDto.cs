/*
 * Holds alpha, red, green and blue as ints. No range is checked here.
 */
namespace DesktopServer.WebAPI.Interface.Models.Requests
{
	public class ColourDto
	{
		public int A { get; set; }
		public int R { get; set; }
		public int G { get; set; }
		public int B { get; set; }
	}
}

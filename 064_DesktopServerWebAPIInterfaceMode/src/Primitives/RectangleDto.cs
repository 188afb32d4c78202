/*
 * Mirrors a System.Drawing.Rectangle as four settable ints. The parameterless constructor leaves
 * all four at zero.
 */
using System.Drawing;

namespace DesktopServer.WebAPI.Interface.Models.Primitives
{
	public class RectangleDto
  {
    public RectangleDto()
    {
    }

    /// <summary>
    /// Rectangle is a struct, so its fields are copied, and later changes to the source do not
    /// reach this object.
    /// </summary>
    public RectangleDto(Rectangle rectangle)
    {
      X = rectangle.X;
      Y = rectangle.Y;
      Height = rectangle.Height;
      Width = rectangle.Width;
    }

    public int Height { get; set; }
    public int Width { get; set; }
    public int X { get; set; }
    public int Y { get; set; }
  }
}

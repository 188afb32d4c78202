/*
 * Plain settable copy of a System.Drawing.Rectangle's position and size as four ints.
 */
using System.Drawing;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Primitives
{
    public class RectangleDto
    {
        /// <summary>
        /// The parameterless form lets serializers build the object and then set each property.
        /// </summary>
        public RectangleDto() { }

        /// <summary>
        /// Copies the fields one to one, so new Rectangle(10, 20, 300, 200) yields X=10, Y=20,
        /// Width=300 and Height=200.
        /// </summary>
        public RectangleDto(Rectangle rectangle)
        {
            X = rectangle.X;
            Y = rectangle.Y;
            Height = rectangle.Height;
            Width = rectangle.Width;
        }

        [Required]
        public int Height { get; set; }
        [Required]
        public int Width { get; set; }
        [Required]
        public int X { get; set; }
        [Required]
        public int Y { get; set; }
    }
}

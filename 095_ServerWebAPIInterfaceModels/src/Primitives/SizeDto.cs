/*
 * Plain settable copy of a System.Drawing.Size as two ints.
 */
using System.Drawing;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Primitives
{
    public class SizeDto
    {
        public SizeDto() { }

        /// <summary>
        /// For example, new Size(1920, 1080) yields Width=1920 and Height=1080.
        /// </summary>
        public SizeDto(Size size)
        {
            Height = size.Height;
            Width = size.Width;
        }

        [Required]
        public int Height { get; set; }
        [Required]
        public int Width { get; set; }
    }
}

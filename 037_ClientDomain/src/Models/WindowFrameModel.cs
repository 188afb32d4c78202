/*
 * Frame colour style and a System.Drawing colour, held by IDisplayRegion.WindowFrame.
 */
using Client.Domain.Enums;
using System.Drawing;

namespace Client.Domain.Models
{
    public class WindowFrameModel
    {
        public ColourFrameStyle ColourFrameStyle { get; set; }

        public Color UserDefinedColour { get; set; }
    }
}

using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Shared.WallIcons.Models
{
    /// <summary>
    /// The colour accents walls can be shown with: the standard colours that the desktop server
    /// offers, under the same names.
    /// </summary>
    public static class WallColors
    {
        public static List<WallColor> Colors => new List<WallColor>
        {
            new WallColor("Light Blue", Color.FromRgb(79, 128, 255)),
            new WallColor("Light Red", Color.FromRgb(255, 79, 79)),
            new WallColor("Green", Color.FromRgb(79, 255, 79)),
            new WallColor("Medium Blue", Color.FromRgb(79, 79, 255)),
            new WallColor("Magenta", Color.FromRgb(255, 79, 255)),
            new WallColor("Cyan", Color.FromRgb(0, 255, 255)),
            new WallColor("Yellow", Color.FromRgb(255, 255, 0)),
            new WallColor("Light Gray", Color.FromRgb(186, 186, 186)),
            new WallColor("Black", Color.FromRgb(0, 0, 0)),
            new WallColor("Orange", Color.FromRgb(255, 102, 0)),
            new WallColor("Dark Green", Color.FromRgb(0, 84, 0)),
            new WallColor("Teal", Color.FromRgb(0, 153, 153)),
            new WallColor("Tan", Color.FromRgb(204, 153, 102)),
            new WallColor("Brown", Color.FromRgb(153, 51, 0)),
            new WallColor("Violet", Color.FromRgb(153, 51, 255)),
            new WallColor("Gold", Color.FromRgb(255, 153, 0)),
            new WallColor("Dark Blue", Color.FromRgb(0, 0, 135)),
            new WallColor("Pink", Color.FromRgb(255, 153, 204)),
            new WallColor("Lavender", Color.FromRgb(153, 153, 255)),
            new WallColor("Brick Red", Color.FromRgb(153, 0, 0)),
            new WallColor("Olive", Color.FromRgb(102, 102, 0)),
            new WallColor("Peach", Color.FromRgb(255, 153, 153)),
            new WallColor("Burgundy", Color.FromRgb(153, 0, 51)),
            new WallColor("Grass Green", Color.FromRgb(153, 204, 0)),
            new WallColor("Ochre", Color.FromRgb(153, 102, 0)),
            new WallColor("Purple", Color.FromRgb(102, 0, 102)),
            new WallColor("Gray", Color.FromRgb(128, 128, 128)),
            new WallColor("White", Color.FromRgb(255, 255, 255)),
        };

        /// <summary>
        /// Gets the colour of the given name, or null when there is none.
        /// </summary>
        public static WallColor GetColor(string name)
        {
            return Colors.FirstOrDefault(c => c.Name == name);
        }
    }
}

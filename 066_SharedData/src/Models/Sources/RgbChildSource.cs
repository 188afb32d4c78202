/*
 * Child source holding a crop rectangle and the parent's original size.
 */
using System.Drawing;

namespace Shared.Data.Models.Sources
{
    public class RgbChildSource : ChildSourceBase
    {
        public Rectangle Crop { get; set; }
        public Size ParentOriginalSize { get; set; }
    }
}

/*
 * Holds a crop rectangle plus the size of the uncropped source it applies to.
 */
using Server.WebAPI.Interface.Models.Primitives;

namespace Server.WebAPI.Interface.Models
{
    public class CropSourceDefinitionDto
    {
        public RectangleDto CropRectangle { get; set; }
        public SizeDto OriginalSourceSize { get; set; }
    }
}

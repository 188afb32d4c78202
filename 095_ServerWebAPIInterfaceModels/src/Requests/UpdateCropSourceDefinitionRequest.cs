/*
 * Gives a new crop rectangle together with the original source size.
 */
using Server.WebAPI.Interface.Models.Primitives;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class UpdateCropSourceDefinitionRequest
    {
        [Required]
        public RectangleDto CropArea { get; set; }
        [Required]
        public SizeDto OriginalSourceSize { get; set; }
    }
}

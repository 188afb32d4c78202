/*
 * Sets whether a window has borders and, optionally, its frame style and colour.
 */
using Server.WebAPI.Interface.Models.Dto;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class UpdateWindowPropertiesRequest
    {
        [Required]
        public bool HasBorders { get; set; }

        public WindowFrameDto WindowFrame { get; set; }
    }
}

/*
 * Asks for a desktop capture at a given resolution, with a maximum image size in bytes.
 */
using Server.Domain.Enums;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class DesktopCaptureRequest
    {
        [Required]
        public CaptureResolution CaptureResolution { get; set; }
        public int MaximumImageSizeInBytes { get; set; }
    }
}

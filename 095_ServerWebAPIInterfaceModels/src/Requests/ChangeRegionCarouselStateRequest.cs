/*
 * Names a template cell and whether its region should run as a carousel.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class ChangeRegionCarouselStateRequest
    {
        [Required]
        public string TemplateCellName { get; set; }

        [Required]
        public bool IsCarousel { get; set; }
    }
}

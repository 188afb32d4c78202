/*
 * Names a template cell and whether its carousel should be active.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class ChangeCarouselStateRequest
    {
        [Required]
        public string TemplateCellName { get; set; }

        [Required]
        public bool IsCarouselActive { get; set; }
    }
}

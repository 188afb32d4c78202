/*
 * Carries a required template holding the updated content.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class UpdateTemplateRequest
    {
        [Required]
        public TemplateDto Template { get; set; }
    }
}

/*
 * Carries the template to add; the Template field is Required.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class AddNewTemplateRequest
    {
        [Required]
        public TemplateDto Template { get; set; }
    }
}

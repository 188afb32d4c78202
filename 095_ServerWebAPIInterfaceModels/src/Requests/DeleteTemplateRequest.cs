/*
 * Names the template to delete, by name rather than by id.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class DeleteTemplateRequest
    {
        [Required]
        public string TemplateName { get; set; }
    }
}

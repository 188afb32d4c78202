/*
 * Names a tag to add to a source definition.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class AddTagToSourceDefinitionRequest
    {
        [Required]
        public string TagName { get; set; }
    }
}

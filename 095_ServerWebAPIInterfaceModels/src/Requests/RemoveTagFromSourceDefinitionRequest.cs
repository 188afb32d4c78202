/*
 * Names a tag to remove from a source definition.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class RemoveTagFromSourceDefinitionRequest
    {
        [Required]
        public string TagName { get; set; }
    }
}

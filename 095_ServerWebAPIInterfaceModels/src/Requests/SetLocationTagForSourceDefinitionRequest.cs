/*
 * Names the tag to set as a source definition's location.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class SetLocationTagForSourceDefinitionRequest
    {
        [Required]
        public string TagName { get; set; }
    }
}

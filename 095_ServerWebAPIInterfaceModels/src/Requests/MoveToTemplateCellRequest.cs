/*
 * Names the template cell a window should move into.
 */
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class MoveToTemplateCellRequest
    {
        [Required]
        public string TemplateCellName { get; set; }
    }
}

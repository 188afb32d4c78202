/*
 * Asks whether a source definition of a given type already uses a name. Both fields are Required.
 */
using Server.WebAPI.Interface.Models.Enums;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class SourceDefinitionExistsWithNameRequest
    {
        [Required]
        public SourceDefinitionType SourceDefinitionType { get; set; }
        [Required]
        public string SourceDefinitionName { get; set; }
    }
}

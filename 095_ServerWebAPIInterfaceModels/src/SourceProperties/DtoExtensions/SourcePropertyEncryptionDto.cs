/*
 * Carries an encryption property: a list of name-value options, the chosen value as an int, a
 * password and whether one is configured.
 */
using System.Collections.Generic;

namespace Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions
{
    public class SourcePropertyEncryptionDto
    {
        public List<EnumContainer> EnumList { get; set; }

        public int PropertyValue { get; set; }

        public string Password { get; set; }

        public bool IsPasswordConfigured { get; set; }
    }
}

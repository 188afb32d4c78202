/*
 * Carries a password and whether one is already configured.
 */
namespace Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions
{
    public class SourcePropertyPasswordDto
    {
        public string Password { get; set; }

        public bool IsPasswordConfigured { get; set; }
    }
}

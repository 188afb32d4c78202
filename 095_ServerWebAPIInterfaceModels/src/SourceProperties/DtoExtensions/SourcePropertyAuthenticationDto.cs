/*
 * Carries the username and password for an authentication property, plus whether a password is
 * already configured.
 */
namespace Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions
{
    public class SourcePropertyAuthenticationDto
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public bool IsPasswordConfigured { get; set; }
    }
}

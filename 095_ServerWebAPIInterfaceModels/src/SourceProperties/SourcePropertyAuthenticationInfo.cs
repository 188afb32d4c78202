/*
 * Source property holding a username, a password and whether a password is configured.
 */
namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyAuthenticationInfo : SourcePropertyInfo
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public bool IsPasswordConfigured { get; set; }
    }
}

/*
 * Password source property holding the password and whether one is configured.
 */
namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyPasswordInfo : SourcePropertyInfo
    {
        public string Password { get; set; }

        public bool IsPasswordConfigured { get; set; }
    }
}

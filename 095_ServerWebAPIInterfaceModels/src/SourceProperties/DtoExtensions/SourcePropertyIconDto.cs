/*
 * Carries an icon property's image as Base64 text.
 */
namespace Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions
{
    public class SourcePropertyIconDto
    {
        public string IconBase64 { get; set; }
    }
}

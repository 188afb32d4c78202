/*
 * Icon source property holding the image as Base64 text.
 */
namespace Server.WebAPI.Interface.Models.SourceProperties
{
    public class SourcePropertyIconInfo : SourcePropertyInfo
    {
        public string IconBase64 { get; set; }
    }
}

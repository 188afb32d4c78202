/*
 * Carries an application source's icon as Base64 text and its open flag.
 */
namespace Server.WebAPI.Interface.Models
{
    public class ApplicationSourceDefinitionDto
    {
        public string ApplicationIconBase64 { get; set; }
        public bool IsOpen { get; set; }
    }
}

/*
 * Holds a Quant source's pinned flag, desktop name, window title and window icon as Base64 text.
 */
namespace Server.WebAPI.Interface.Models
{
    public class QuantSourceDefinitionDto
    {
        public bool IsPinned { get; set; }
        public string DesktopName { get; set; }
        public string WindowIconBase64 { get; set; }
        public string WindowTitle { get; set; }
    }
}

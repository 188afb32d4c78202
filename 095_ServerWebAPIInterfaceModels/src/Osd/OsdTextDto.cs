/*
 * Holds OSD text and whether text wrapping is enabled.
 */
namespace Server.WebAPI.Interface.Models.Osd
{
    public class OsdTextDto
    {
        public string OsdText { get; set; }
        public bool IsTextWrappingEnabled { get; set; }
    }
}

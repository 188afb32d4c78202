/*
 * Holds integer red, blue, green and alpha colour channel values.
 */
namespace Server.WebAPI.Interface.Models.Osd
{
    public class ColourDto
    {
        public int R { get; set; }
        public int B { get; set; }
        public int G { get; set; }
        public int A { get; set; }
    }
}

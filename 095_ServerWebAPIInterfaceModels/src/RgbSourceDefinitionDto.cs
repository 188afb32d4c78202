/*
 * Holds an Rgb source's input number, active flag, and streaming state with its stream URI.
 */
namespace Server.WebAPI.Interface.Models
{
    public class RgbSourceDefinitionDto
    {
        public bool IsActive { get; set; }
        public int Input { get; set; }
        public bool IsStreaming { get; set; }
        public string StreamUri { get; set; }
    }
}

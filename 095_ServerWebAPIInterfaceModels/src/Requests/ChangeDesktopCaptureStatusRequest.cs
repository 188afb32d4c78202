/*
 * Turns desktop capture on or off and gives the capture size.
 */
using Server.WebAPI.Interface.Models.Primitives;

namespace Server.WebAPI.Interface.Models.Requests
{
    public class ChangeDesktopCaptureStatusRequest
    {
        public bool Enabled { get; set; }
        public SizeDto CaptureSize { get; set; }
    }
}

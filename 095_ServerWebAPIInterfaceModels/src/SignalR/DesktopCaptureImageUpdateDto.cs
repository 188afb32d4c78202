/*
 * Carries a desktop capture image as raw bytes, with no format field.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class DesktopCaptureImageUpdateDto
    {
        public byte[] ImageBytes { get; set; }
    }
}

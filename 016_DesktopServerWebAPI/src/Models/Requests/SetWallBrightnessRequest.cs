/*
 * Body for SetWallBrightness; its float Brightness goes straight to the brightness service.
 */
namespace DesktopServer.WebAPI.Models.Requests
{
    public class SetWallBrightnessRequest
    {
        public float Brightness { get; set; }
    }
}

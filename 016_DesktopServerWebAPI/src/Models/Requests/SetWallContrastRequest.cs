/*
 * Body for SetWallContrast; its float Contrast goes straight to the contrast service.
 */
namespace DesktopServer.WebAPI.Models.Requests
{
    public class SetWallContrastRequest
    {
        public float Contrast { get; set; }
    }
}

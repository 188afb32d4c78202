/*
 * Wraps the wall's new desktop TemplateDto with a static Description label.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class WallDesktopTemplateChangedDto
    {
        public static string Description => "WallDesktopTemplateChanged";

        public TemplateDto WallTemplate { get; set; }
    }
}

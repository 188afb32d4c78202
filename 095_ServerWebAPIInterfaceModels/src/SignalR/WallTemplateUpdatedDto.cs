/*
 * Wraps an updated TemplateDto with a static Description label.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class WallTemplateUpdatedDto
    {
        public static string Description => "WallTemplateUpdated";

        public TemplateDto UpdatedTemplate { get; set; }
    }
}

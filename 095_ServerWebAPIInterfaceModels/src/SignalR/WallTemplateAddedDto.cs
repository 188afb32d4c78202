/*
 * Carries an added template; Description holds the fixed name "WallTemplateAdded".
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class WallTemplateAddedDto
    {
        public static string Description { get; } = "WallTemplateAdded";
        public TemplateDto AddedTemplate { get; set; }
    }
}

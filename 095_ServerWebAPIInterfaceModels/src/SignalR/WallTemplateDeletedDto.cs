/*
 * Carries a deleted template; Description holds the fixed name "WallTemplateDeleted".
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class WallTemplateDeletedDto
    {
        public static string Description { get; } = "WallTemplateDeleted";
        public TemplateDto DeletedTemplate { get; set; }
    }
}

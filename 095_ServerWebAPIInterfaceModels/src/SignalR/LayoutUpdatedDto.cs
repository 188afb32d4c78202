/*
 * Wraps the updated LayoutInformationDto of a changed layout.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class LayoutUpdatedDto
    {
        public LayoutInformationDto UpdatedLayout { get; set; }
    }
}

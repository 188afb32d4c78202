/*
 * Wraps the LayoutInformationDto of the layout that was opened.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class LayoutOpenedDto
    {
        public LayoutInformationDto OpenedLayout { get; set; }
    }
}

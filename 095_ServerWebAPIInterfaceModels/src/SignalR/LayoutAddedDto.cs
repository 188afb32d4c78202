/*
 * Wraps the LayoutInformationDto of a layout that has been added.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class LayoutAddedDto
    {
        public LayoutInformationDto AddedLayout { get; set; }
    }
}

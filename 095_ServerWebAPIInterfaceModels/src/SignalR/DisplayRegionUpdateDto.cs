/*
 * Wraps the full new state of one updated display region.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class DisplayRegionUpdateDto
    {
        public DisplayRegionDto UpdatedDisplayRegion { get; set; }
    }
}

/*
 * Carries the new wall topology after a change.
 */
namespace Server.WebAPI.Interface.Models.SignalR
{
    public class WallTopologyChangedDto
    {
        public WallTopologyDto WallTopology { get; set; }
    }
}

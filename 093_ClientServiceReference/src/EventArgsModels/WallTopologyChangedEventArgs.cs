/*
 * Carries one WallTopology to handlers. Unlike most of its siblings, it does not inherit from
 * EventArgs.
 */
using Client.Domain.Models;

namespace Client.ServiceReference.EventArgsModels
{
    public class WallTopologyChangedEventArgs
    {
        public WallTopologyChangedEventArgs(WallTopology wallTopology)
        {
            WallTopology = wallTopology;
        }

        public WallTopology WallTopology { get; }
    }
}

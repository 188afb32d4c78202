/*
 * Event data holding a moved region's rectangle, the argument type of IDisplayRegion.RegionMoved.
 */
using System;

namespace Client.Domain.Models
{
    public class RegionMovedEventArgs : EventArgs
    {
        public RegionMovedEventArgs(NordeviaRect rect)
        {
            MovedRegionRect = rect;
        }

        public NordeviaRect MovedRegionRect { get; set; }
    }
}

/*
 * Wraps a DisplayRegionDto from the WallServer web API types so that handlers receive it. The
 * constructor does no null check.
 */
using System;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.EventArgsModels
{
    public class DisplayRegionUpdatedEventArgs : EventArgs
    {
        public DisplayRegionUpdatedEventArgs(DisplayRegionDto displayRegionDto)
        {
            DisplayRegionDto = displayRegionDto;
        }

        public DisplayRegionDto DisplayRegionDto { get; }
    }
}

/*
 * Event data that hands one OpenLayoutInfo, fixed at construction, to handlers of an open-layout
 * change.
 */
using System;
using Client.Domain.Models;

namespace Client.WallController.Models
{
    public class OpenLayoutChangedEventArgs : EventArgs
    {
        public OpenLayoutChangedEventArgs(OpenLayoutInfo openLayoutInfo)
        {
            OpenLayoutInfo = openLayoutInfo;
        }
        
        public OpenLayoutInfo OpenLayoutInfo { get; }
    }
}

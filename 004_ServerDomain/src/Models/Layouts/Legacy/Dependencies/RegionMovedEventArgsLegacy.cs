/*
 * Event data carrying the rectangle a region was moved to.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    [DataContract(Name = "RegionMovedEventArgs", Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.Display")]
    public class RegionMovedEventArgsLegacy : EventArgs
    {
        /// <summary>
        /// The constructor takes no copy; it stores the given reference.
        /// </summary>
        public RegionMovedEventArgsLegacy(NordeviaRectLegacy rect)
        {
            MovedRegionRect = rect;
        }
        /// <summary>
        /// This has no DataMember, so the contract attribute adds no serialized content.
        /// </summary>
        public NordeviaRectLegacy MovedRegionRect { get; set; }
    }
}

/*
 * Data contract for a region's window options. It holds two linking flags, a double value kept
 * with them, and a command-line window id. Each of these is serialized under the
 * DisplayRegionWindowProperties contract name.
 */
using System.Runtime.Serialization;
using Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    [DataContract(Name = "DisplayRegionWindowProperties", Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.Display")]
    public class DisplayRegionWindowPropertiesLegacy : IDisplayRegionWindowPropertiesLegacy
    {
        [DataMember]
        public bool IsAspectRatioLinked { get; set; }

        [DataMember]
        public bool IsDimensionsLinked { get; set; }

        [DataMember]
        public double DimensionsLinkedToAspectRatio { get; set; }

        [DataMember]
        public int CommandLineWindowId { get; set; }
    }
}

/*
 * Data contract for one display region. It holds the region's identity, alias, window rectangle
 * and handle, grid row, column and spans, rotation, template and window properties. It also holds
 * carousel, audio, anchoring and maximised flags, a queue of scheduled sources, and nested child
 * regions linked back through Parent. DataContractSerializer reads and writes only the DataMember
 * properties, under the fixed contract name and namespace.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml.Serialization;
using Core.Utility;
using Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    /// <summary>
    /// IsReference makes the serializer write each region once and refer to it by id elsewhere.
    /// This lets a child's Parent point back into the Regions tree without looping.
    /// </summary>
    [DataContract(Name = "DisplayRegion", IsReference = true, Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.Display")]
    public class DisplayRegionLegacy : IDisplayRegionLegacy
    {

        [DataMember]
        public string UniqueRegionID { get; set; }

        [DataMember]
        public bool IsCarousel { get; set; }

        [DataMember]
        public bool IsCarouselActive { get; set; }

        /// <summary>
        /// Owner has no DataMember, so it is neither written nor restored.
        /// </summary>
        public string Owner { get; set; }

      
        [DataMember]
        public bool IsAnchored { get; set; }

        /// <summary>
        /// Parent is declared as the interface, so the serializer must be able to resolve the
        /// concrete region type at this point.
        /// </summary>
        [DataMember]
        public IDisplayRegionLegacy Parent { get; set; }

        /// <summary>
        /// The queue's element type is an interface, so every concrete source item placed here must
        /// be known to the serializer.
        /// </summary>
        [DataMember]
        public ObservableQueue<ISchedulableSourceItemLegacy> Sources { get; set; }

        [DataMember]
        public List<DisplayRegionLegacy> Regions { get; set; }

        [DataMember]
        public string Alias { get; set; }

        [DataMember]
        public NordeviaRectLegacy WindowRect { get; set; }

        [DataMember]
        public string WindowHandle { get; set; }

        [DataMember]
        public TemplateBlueprintLegacy TemplateBlueprint { get; set; }

        [DataMember]
        public System.Windows.WindowStyle WindowStyle { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the window should be transparent.
        /// </summary>
        [DataMember]
        public bool IsTransparent { get; set; }

        [DataMember]
        public int Rotation { get; set; }

        [DataMember]
        public int Row { get; set; }

        [DataMember]
        public int Column { get; set; }

        [DataMember]
        public int RowSpan { get; set; }

        [DataMember]
        public int ColumnSpan { get; set; }

        /// <summary>
        /// Gets or sets the window properties.
        /// </summary>
        [DataMember]
        public IDisplayRegionWindowPropertiesLegacy WindowProperties { get; set; }

        [DataMember]
        public bool IsAudioSupportedOnCurrentSource { get; set; }

        [DataMember]
        public bool IsAudioEnabled { get; set; }

        [DataMember]
        public bool IsMaximised { get; set; }
    }
}

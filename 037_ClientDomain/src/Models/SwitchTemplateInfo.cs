using System;
using System.Collections.Generic;

namespace Client.Domain.Models
{
    public class DisplayRegionSourceUpdate
    {
        /// <summary>
        ///  List of <see cref="ISourceSchedule"/> objects for this event
        /// </summary>
        public List<ISourceSchedule> Sources { get; set; }

        /// <summary>
        /// Get / Set flag for whether the Carousel is enabled for this  DisplayRegion
        /// </summary>
        public bool IsCarousel { get; set; }

        /// <summary>
        /// Get / Set flag for whether the Carousel is active
        /// </summary>
        public bool IsCarouselActive { get; set; }
    }

    /// <summary>
    /// Message Payload for the Wall Instance template switch
    /// </summary>
    public class SwitchTemplateInfo
    {
        /// <summary>
        /// Get / Set to uniquely identify which DisplayRegion this data belongs to
        /// </summary>
        public Guid UniqueRegionID { get; set; }

        /// <summary>
        /// Get / Set list of <see cref="ISourceSchedule"/> objects for this event
        /// </summary>
        public List<ISourceSchedule> Sources { get; set; }

        /// <summary>
        /// Get / Set flag for whether the Carousel is enabled for this  DisplayRegion
        /// </summary>
        public bool IsCarousel { get; set; }

        /// <summary>
        /// Get / Set flag for whether the Carousel is active
        /// </summary>
        public bool IsCarouselActive { get; set; }
    }
}

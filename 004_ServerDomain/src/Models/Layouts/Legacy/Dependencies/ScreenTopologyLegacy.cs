/*
 * Data contract for a wall's screen layout: name and id, display and control-screen rectangles,
 * port numbers, offset, grid rows and columns, and a tree of child topologies with a parent link.
 * Bounds is computed on each read rather than stored. GetBoundary merges control screens and
 * displays, finds the smallest X and Y, then the largest right and bottom edges, and returns one
 * enclosing rectangle.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows;
using Server.Domain.Models.Layouts.Legacy.Dependencies.Interfaces;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    /// <summary>
    /// IsReference lets ParentTopology and the child list point at each other without the
    /// serializer looping.
    /// </summary>
    [DataContract(Name = "ScreenTopology", IsReference = true, Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.Internals")]
    public class ScreenTopologyLegacy : IScreenTopologyLegacy
    {
        [DataMember]
        public string WallName { get; set; }

        [DataMember]
        public System.Guid WallId { get; set; }

        [DataMember]
        public List<ScreenTopologyLegacy> ChildDatapthDisplay { get; set; }

        [DataMember]
        public List<NordeviaRectLegacy> NordeviaDisplays { get; set; }

        /// <summary>
        ///   Gets or sets the port numbers.
        /// </summary>
        [DataMember]
        public string PortNumbers { get; set; }

        /// <summary>
        ///   Gets or sets the control screens.
        /// </summary>
        [DataMember]
        public List<NordeviaRectLegacy> ControlScreens { get; set; }

        [DataMember]
        public ScreenTopologyLegacy ParentTopology { get; set; }

        /// <summary>
        ///   Gets or sets the offset.
        /// </summary>
        [DataMember]
        public NordeviaPointLegacy Offset { get; set; }

        /// <summary>
        ///   Gets or sets the screen rows.
        /// </summary>
        [DataMember]
        public int ScreenRows { get; set; }

        /// <summary>
        ///   Gets or sets the screen columns.
        /// </summary>
        [DataMember]
        public int ScreenColumns { get; set; }

        /// <summary>
        ///   Gets the boundary of the wall and control screens if they are defined.
        /// </summary>
        public NordeviaRectLegacy Bounds
        {
            get
            {
                // Passing true includes control screens when they exist. Bounds has no DataMember,
                // so it is never serialized.
                return this.GetBoundary(true);
            }
        }

        private NordeviaRectLegacy GetBoundary(bool includeControlScreen)
        {
            // 90000 is the starting value both minima are compared against. With no rectangles at
            // all, the result is a zero-size rect at 90000, 90000.
            var topLeft = new NordeviaPoint() { X = 90000, Y = 90000 };

            var rects = new List<NordeviaRectLegacy>();
            // A null ControlScreens list is skipped.
            if (includeControlScreen && this.ControlScreens != null)
            {
                rects.AddRange(this.ControlScreens);
            }

            // NordeviaDisplays gets no null check here, and List.AddRange throws on null, so it
            // must be set before Bounds is read.
            rects.AddRange(this.NordeviaDisplays);

            // First pass: for displays at X 0 and X 1920, both at Y 0, topLeft ends at 0, 0.
            foreach (var nordeviaDisplay in rects)
            {
                if (nordeviaDisplay.X < topLeft.X)
                {
                    topLeft.X = nordeviaDisplay.X;
                }

                if (nordeviaDisplay.Y < topLeft.Y)
                {
                    topLeft.Y = nordeviaDisplay.Y;
                }
            }

            var bottomRight = topLeft;
            // Second pass: each coordinate is raised to the furthest right or bottom edge. Two
            // 1920 by 1080 displays at X 0 and X 1920 give 3840 and 1080.
            foreach (var nordeviaDisplay in rects)
            {
                if (nordeviaDisplay.X + nordeviaDisplay.Width > bottomRight.X)
                {
                    bottomRight.X = nordeviaDisplay.X + nordeviaDisplay.Width;
                }

                if (nordeviaDisplay.Y + nordeviaDisplay.Height > bottomRight.Y)
                {
                    bottomRight.Y = nordeviaDisplay.Y + nordeviaDisplay.Height;
                }
            }

            return new NordeviaRectLegacy { X = topLeft.X, Y = topLeft.Y, Height = bottomRight.Y - topLeft.Y, Width = bottomRight.X - topLeft.X };
        }

        /// <summary>
        /// This explicit IScreenTopologyLegacy member reads and writes the same list as
        /// ChildDatapthDisplay, so both names share one list.
        /// </summary>
        List<ScreenTopologyLegacy> IScreenTopologyLegacy.ChildLanderixDisplay
        {
            get
            {
                return this.ChildDatapthDisplay;
            }

            set
            {
                this.ChildDatapthDisplay = value;
            }
        }
    }
}

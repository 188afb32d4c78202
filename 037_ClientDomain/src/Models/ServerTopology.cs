/*
 * Server layout of desktop size and offset plus its display groups, screens and walls. The
 * constructor creates all three lists empty, so they are non-null and ready for adding until a
 * caller assigns otherwise.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Client.Domain.Models
{
    public class ServerTopology
    {
        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="ServerTopology" /> class.
        /// </summary>
        public ServerTopology()
        {
            this.DisplayGroups = new List<DisplayGroup>();
            this.Screens = new List<Screen>();
            this.Walls = new List<Wall>();
        }

        #endregion Constructor(s)

        #region Properties

        public Size DesktopSize { get; set; }

        public Point DesktopOffset { get; set; }

        public List<DisplayGroup> DisplayGroups { get; set; }

        public List<Screen> Screens { get; set; }

        public List<Wall> Walls { get; set; }

        #endregion Properties
    }
}

/*
 * Serializable window in a layout: number, position and size, template row and column, display
 * flags, and its own template and list of regions.
 */
namespace Server.Domain.Models.Layouts
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class LayoutWindow
    {
        public int WindowNumber;

        public int X;

        public int Y;

        public int Width;

        public int Height;

        public int TemplateRow;

        public int TemplateColumn;
     
        public bool IsMaximised;

        public bool HasBorders;

        public bool IsTransparent;

        public bool IsAnchored;

        public LayoutTemplate Template;
        
        public List<LayoutRegion> Regions;
    }
}

/*
 * Serializable crop for a layout source: a cropped flag, the rectangle, and the source's full size
 * and name.
 */
namespace Server.Domain.Models.Layouts
{
    using System;

    [Serializable]

    public class LayoutSourceCrop
    {
        public bool IsCropped;
        
        public int X;
        
        public int Y;

        public int Width;

        public int Height;

        public int SourceWidth;

        public int SourceHeight;

        public string SourceName;
    }
}

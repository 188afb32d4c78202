namespace Client.Common.Model
{
    /// <summary>
    /// Sizes of the resize handles that a design mode adorner puts around an element: square corner
    /// handles, and side handles whose length follows the side between a minimum and a maximum.
    /// </summary>
    public class AdornerSizeInfo
    {
        public AdornerSizeInfo(double cornerSize, double maxSideLength, double minSideLength, double sideThickness)
        {
            CornerSize = cornerSize;
            MaxSideLength = maxSideLength;
            MinSideLength = minSideLength;
            SideThickness = sideThickness;
        }

        public double CornerSize { get; }

        public double MaxSideLength { get; }

        public double MinSideLength { get; }

        public double SideThickness { get; }
    }
}

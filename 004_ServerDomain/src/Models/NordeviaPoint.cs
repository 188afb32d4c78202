/*
 * Mutable value type holding a double X and Y, compared field by field with double.Equals and
 * printed in braces.
 */
namespace Server.Domain.Models
{
    public struct NordeviaPoint
    {

        private double x;

        private double y;

        public NordeviaPoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double X
        {
            get => x;
            set => x = value;
        }

        public double Y
        {
            get => y;
            set => y = value;
        }

        /// <summary>
        /// Equal only when both X and Y match under double.Equals, which, unlike ==, treats two NaN
        /// values as equal.
        /// </summary>
        public static bool Equals(NordeviaPoint point1, NordeviaPoint point2)
        {
            if (point1.X.Equals(point2.X))
                return point1.Y.Equals(point2.Y);
            return false;
        }

        public bool Equals(NordeviaPoint point)
        {
            return Equals(this, point);
        }

        public override string ToString()
        {
            return $"{{{X},{Y}}}";
        }
    }
}

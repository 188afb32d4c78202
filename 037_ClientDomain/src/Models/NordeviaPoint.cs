/*
 * A mutable X/Y pair of doubles used to move positions between integer and floating-point code. It
 * validates nothing and compares only by exact value. It is a struct, so assignments copy it.
 */
using System;
using System.Drawing;

namespace Client.Domain.Models
{
    /// <summary>
    ///     A type that models an X and Y relative location.
    ///     This class facilitates transfer of int/double values and is <
    ///         > not </
    ///         > intended to be used for comparison as
    ///         there is a lack of precision check.
    /// </summary>
    public struct NordeviaPoint
    {
        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="NordeviaPoint"></see>
        ///     class by using starting location coordinates
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public NordeviaPoint(double x, double y)
        {
            // Any double is accepted, including negatives, infinities and NaN.
            X = x;
            Y = y;
        }

        public NordeviaPoint(Point point)
        {
            // System.Drawing.Point holds ints, which widen to double without loss.
            X = point.X;
            Y = point.Y;
        }

        /// <summary>
        ///     Gets or sets the X coordinate of this
        ///     <see cref="NordeviaPoint"></see>
        ///     .
        /// </summary>
        public double X { get; set; }

        /// <summary>
        ///     Gets or sets the Y coordinate of this
        ///     <see cref="NordeviaPoint"></see>
        ///     .
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        ///     Compares two
        ///     <see cref="NordeviaPoint"></see>
        ///     objects. Determines
        ///     if they are equal by testing for an exact match.
        /// </summary>
        /// <returns>True if the two objects are equal</returns>
        /// <param name="point1">Compare to this object</param>
        /// <param name="point2">Comparer object</param>
        public static bool Equals(NordeviaPoint point1, NordeviaPoint point2)
        {
            // Exact comparison through double.Equals: a point built from 0.1 + 0.2 does not equal
            // one built from 0.3, because the two sums differ in the last bit.
            return point1.X.Equals(point2.X) && point1.Y.Equals(point2.Y);
        }

        /// <summary>
        ///     Compares this nordeviaPoint object with the supplied one
        /// </summary>
        /// <returns>True if the nordeviaPoint instances are identical</returns>
        /// <param name="point">Instance to compare for</param>
        public bool Equals(NordeviaPoint point)
        {
            // Routes to the static overload, so both forms give the same answer.
            return NordeviaPoint.Equals(this, point);
        }

        /// <summary>
        /// Returns a string that represents this <see cref="NordeviaPoint"/>.
        /// </summary>
        /// <returns>
        /// A string representation of this <see cref="NordeviaPoint"/>.
        /// </returns>
        public override string ToString()
        {
            // Doubled braces emit literal braces, so (3, 4.5) prints as {3,4.5}. Numbers use the
            // current culture's format.
            return $"{{{this.X},{this.Y}}}";
        }
    }
}

/*
 * A width-by-height pair of doubles for moving sizes between integer and floating-point code. The
 * constructors and setters enforce non-negative values. The empty state is marked by negative
 * infinity, which only Empty can create because it bypasses those checks. Once a size is empty,
 * its setters cannot change it.
 */
using System;
using System.Drawing;

namespace Client.Domain.Models
{
    /// <summary>
    ///     A type that models a Width x Height dimension. This class will
    ///     faciliate
    ///     transfer of int/double values and is < b > not < /b > intended
    ///     to be used for
    ///     calculations such as comparison of dimensions because there is a
    ///     lack of precision checks in this class.
    /// </summary>
    public struct NordeviaSize
    {
        /// <summary>
        /// A negative value here is the empty marker tested by IsEmpty.
        /// </summary>
        private double width;
        private double height;

        /// <summary>
        ///     Initializes a new instance of the
        ///     <see cref="NordeviaSize"></see>
        ///     class by using width and height
        /// </summary>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public NordeviaSize(double width, double height)
        {
            // Zero is allowed, so {0,0} is a valid non-empty size.
            if (width < 0 || height < 0)
            {
                throw new ArgumentException();
            }

            this.width = width;
            this.height = height;
        }

        public NordeviaSize(Size size)
        {
            // System.Drawing.Size holds ints, which are checked for negatives the same way before
            // widening to double.
            if (size.Width < 0 || size.Height < 0)
            {
                throw new ArgumentException();
            }

            this.width = size.Width;
            this.height = size.Height;
        }

        /// <summary>
        ///     Gets an empty dimension object whose width and height are
        ///     simulated empty
        /// </summary>
        public static NordeviaSize Empty => CreateEmptySize();

        /// <summary>
        /// Rounds each value to the nearest integer with halves going to even, so {2.5,3.5} becomes
        /// 2 by 4. The empty size throws OverflowException.
        /// </summary>
        public Size AsSize => new Size(Convert.ToInt32(Width), Convert.ToInt32(Height));

        /// <summary>
        ///     Gets or sets the width of this
        ///     <see cref="NordeviaSize"></see>
        ///     .
        /// </summary>
        public double Width
        {
            get => width;
            set
            {
                // An empty size is frozen; neither setter can bring it back.
                if (IsEmpty)
                    throw new InvalidOperationException();

                // Checked after the empty test, so an empty size throws InvalidOperationException
                // even for a valid value.
                if (value < 0)
                    throw new ArgumentException();

                width = value;
            }
        }

        /// <summary>
        ///     Gets or sets the height of this
        ///     <see cref="NordeviaSize"></see>
        ///     .
        /// </summary>
        public double Height
        {
            get => height;
            set
            {
                if (IsEmpty)
                    throw new InvalidOperationException();

                if (value < 0)
                    throw new ArgumentException();

                height = value;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether this nordeviaSize is the
        ///     Empty
        ///     nordeviaSize.
        /// </summary>
        public bool IsEmpty => width < 0;

        /// <summary>
        ///     Determines if the two instances are equal
        /// </summary>
        /// <param name="size1">Lhs</param>
        /// <param name="size2">Rhs</param>
        /// <returns>true if the two sizes are equal</returns>
        public static bool Equals(NordeviaSize size1, NordeviaSize size2)
        {
            // Empty equals only empty; otherwise both values must match exactly. A
            // default-constructed size is {0,0} and not empty, so it does not equal Empty.
            if (size1.IsEmpty) return size2.IsEmpty;

            return size1.Width.Equals(size2.Width) && size1.Height.Equals(size2.Height);
        }

        /// <summary>
        ///     Compares this instance with the supplied
        /// </summary>
        /// <param name="value">Value to compare to</param>
        /// <returns>True if the two instances are equal</returns>
        public bool Equals(NordeviaSize value)
        {
            return NordeviaSize.Equals(this, value);
        }

        /// <summary>
        ///     Returns a string representation of this object
        /// </summary>
        public override string ToString()
        {
            // Example: {1920,1080}. Numbers use the current culture's format.
            return $"{{{this.Width},{this.Height}}}";
        }

        /// <summary>
        ///     Represents empty NordeviaSize
        /// </summary>
        /// <returns>
        ///     <see>
        ///         <cref>NordeviaSize</cref>
        ///     </see>
        /// </returns>
        private static NordeviaSize CreateEmptySize()
        {
            // The struct initializer writes the private fields directly, skipping the non-negative
            // check that the constructors and setters enforce.
            return new NordeviaSize
            {
                width = double.NegativeInfinity,
                height = double.NegativeInfinity
            };
        }
    }
}

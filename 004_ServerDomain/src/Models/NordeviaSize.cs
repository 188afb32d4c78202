/*
 * Value type for a non-negative width and height whose empty state is marked by negative-infinity
 * fields. Only CreateEmptySize can set that state, because the constructor and setters reject
 * negatives. Once a size is empty its setters throw, so it stays empty until it is replaced.
 */
using System.Diagnostics.CodeAnalysis;

namespace Server.Domain.Models
{
    public struct NordeviaSize
    {
        private double width;

        private double height;

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Handled in Constructor")]
        public NordeviaSize(double width, double height)
        {
            // Zero is allowed, so {0,0} is a valid non-empty size.
            if (width < 0 || height < 0)
                throw new System.ArgumentException();

            this.width = width;
            this.height = height;
        }

        public static NordeviaSize Empty => CreateEmptySize();

        public double Width
        {
            get => width;
            set
            {
                // This check runs before the value check, so writing any value to an empty size,
                // even a valid one, throws InvalidOperationException.
                if (IsEmpty)
                    throw new System.InvalidOperationException();

                if (value < 0)
                    throw new System.ArgumentException();

                width = value;
            }
        }

        public double Height
        {
            get => height;
            set
            {
                if (IsEmpty)
                    throw new System.InvalidOperationException();

                if (value < 0)
                    throw new System.ArgumentException();

                height = value;
            }
        }

        public bool IsEmpty => width < 0;

        /// <summary>
        /// Empty sizes equal each other whatever their fields; otherwise width and height are
        /// compared with double.Equals.
        /// </summary>
        public static bool Equals(NordeviaSize size1, NordeviaSize size2)
        {
            if (size1.IsEmpty)
                return size2.IsEmpty;

            if (size1.Width.Equals(size2.Width))
                return size1.Height.Equals(size2.Height);

            return false;
        }

        public bool Equals(NordeviaSize value)
        {
            return Equals(this, value);
        }

        public override string ToString()
        {
            return $"{{{Width},{Height}}}";
        }

        private static NordeviaSize CreateEmptySize()
        {
            return new NordeviaSize {width = double.NegativeInfinity, height = double.NegativeInfinity};
        }
    }
}

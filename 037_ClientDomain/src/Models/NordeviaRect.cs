/*
 * A mutable rectangle of doubles that raises change notifications for X, Y, Width and Height.
 * Emptiness is stored in the values themselves: an empty rect has Left and Top at positive
 * infinity and Width and Height at negative infinity, and IsEmpty tests only for a negative width.
 * The edge, corner, size and area getters handle that state specially, while Intersect,
 * ContainsPoint and IntersectsWith work on the raw values. Equality is exact, and conversion to
 * System.Drawing.Rectangle rounds each value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using Core.Utility;

namespace Client.Domain.Models
{
    /// <summary>
    ///     A type that models a location and size in two dimentions. This
    ///     class should facilitate transport of int/double values and <
    ///         > not </
    ///         > intended to be used for comparison.
    ///     Lack of precision checks will render compare
    ///     operations incorrect!
    /// </summary>
    public class NordeviaRect : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field read by IsEmpty; a negative value here is what marks the rect as empty.
        /// </summary>
        private double width;
        /// <summary>
        /// Backing field; set to negative infinity together with width when the rect is made empty.
        /// </summary>
        private double height;
        /// <summary>
        ///     Initialise an instance of this class by specifying location and
        ///     size
        /// </summary>
        /// <param name="x">Horizontal offset</param>
        /// <param name="y">Vertical offset</param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        public NordeviaRect(double x, double y, double width, double height)
        {
            // Negative sizes are rejected here, but the Width and Height setters accept any value,
            // so a negative width assigned later turns the rect empty.
            if (width < 0 || height < 0)
            {
                throw new ArgumentException();
            }

            // Assigning through the properties raises PropertyChanged, but a new instance has no
            // listeners yet.
            this.X = x;
            this.Y = y;
            this.Width = width;
            this.Height = height;
        }

        public NordeviaRect(Rectangle rect)
        {
            ValueGuard.ThrowIfNull(rect, "rect");
            // Rectangle holds ints, which widen to double exactly.
            this.X = rect.X;
            this.Y = rect.Y;
            this.Width = rect.Width;
            this.Height = rect.Height;
        }

        /// <summary>
        ///     Initialise an instance of this class by specifying size only. The
        ///     offsets will be 0.
        /// </summary>
        /// <param name="size">Size</param>
        public NordeviaRect(NordeviaSize size)
        {
            // An empty size yields the empty rect, location included, rather than a rect at the
            // origin.
            if (size.IsEmpty)
            {
                this.MakeEmpty();
            }
            else
            {
                // A non-empty size is placed at the origin; for example, size {4,3} gives X=0,
                // Y=0, Width=4, Height=3.
                this.X = this.Y = 0;
                this.Width = size.Width;
                this.Height = size.Height;
            }
        }

        /// <summary>
        ///     Initialise an instance of this class by specifying both
        ///     nordeviaPoint and size
        /// </summary>
        /// <param name="point">Location</param>
        /// <param name="size">Size</param>
        public NordeviaRect(NordeviaPoint point, NordeviaSize size)
        {
            // As with the size-only constructor, an empty size discards the point and makes the
            // whole rect empty.
            if (size.IsEmpty)
            {
                this.MakeEmpty();
            }
            else
            {
                this.X = point.X;
                this.Y = point.Y;
                this.Width = size.Width;
                this.Height = size.Height;
            }
        }

        /// <summary>
        ///     Initialise an instance of this class by cloning another. Use this
        ///     constructor instead of copy constructor in order to genrate a
        ///     deep copy
        /// </summary>
        /// <param name="rectToClone">Object to clone</param>
        public NordeviaRect(NordeviaRect rectToClone)
        {
            // Copies the four values into a new instance. Listeners on the source rect are not
            // carried over, so changes to the copy notify nobody until someone subscribes.
            ValueGuard.ThrowIfNull(rectToClone, "rectToClone");
            this.X = rectToClone.X;
            this.Y = rectToClone.Y;
            this.Height = rectToClone.Height;
            this.Width = rectToClone.Width;
        }

        /// <summary>
        /// Needed by CreateEmptyRect, whose object initializer sets the private members directly
        /// and skips the public constructors' size check.
        /// </summary>
        private NordeviaRect()
        {
        }

        /// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     Gets an empty rectangular object whose X and Y are
        ///     positive inf, Width and Height are negative inf.
        ///     These values simulate empty rect.
        /// </summary>
        public static NordeviaRect Empty => CreateEmptyRect();

        /// <summary>
        ///     Gets or sets the Width of this nordeviaRect object.
        /// </summary>
        public double Width
        {
            get => width;
            set
            {
                // No check and no equality test: every assignment raises PropertyChanged, even
                // with the same value, and a negative value makes IsEmpty true.
                width = value;
                this.OnPropertyChanged("Width");
            }
        }

        /// <summary>
        ///     Gets or sets the Height of this nordeviaRect object.
        /// </summary>
        public double Height
        {
            get => height;
            set
            {
                // Same rules as Width, but height plays no part in IsEmpty.
                height = value;
                this.OnPropertyChanged("Height");
            }
        }

        /// <summary>
        ///     Gets or sets the X-coordinate of this nordeviaRect object.
        /// </summary>
        public double X
        {
            // X is an alias of Left; both read the same value.
            get => Left;
            set
            {
                // Writing through Left and then raising "X" means listeners see the name X, never
                // Left.
                Left = value;

                this.OnPropertyChanged("X");
            }
        }

        /// <summary>
        ///     Gets or sets the Y-coordinate of this nordeviaRect object.
        /// </summary>
        public double Y
        {
            get => Top;
            set
            {
                // Same pattern as X, using Top.
                Top = value;

                this.OnPropertyChanged("Y");
            }
        }

        /// <summary>
        /// Private setter, so outside code changes the position through X, Y or Location.
        /// Browsable(false) hides it from property-grid style designers.
        /// </summary>
        [Browsable(false)] public double Left { get; private set; }

        public double Top { get; private set; }

        /// <summary>
        ///     Gets the x-coordinate of the right edge of this nordeviaRect object.
        /// </summary>
        public double Right => IsEmpty ? double.NegativeInfinity : Left + width;

        /// <summary>
        ///     Gets the y-coordinate of the bottom edge of this nordeviaRect object.
        /// </summary>
        public double Bottom => IsEmpty ? double.NegativeInfinity : Top + height;

        /// <summary>
        ///     Gets the top-left corner of this nordeviaRect object.
        /// </summary>
        /// <returns>a NordeviaPoint object</returns>
        public NordeviaPoint TopLeft => new NordeviaPoint(Left, Top);

        /// <summary>
        ///     Gets the top-right corner of this nordeviaRect object.
        /// </summary>
        /// <returns>a NordeviaPoint object</returns>
        public NordeviaPoint TopRight => new NordeviaPoint(Right, Top);

        /// <summary>
        ///     Gets the bottom-left corner of this nordeviaRect object.
        /// </summary>
        /// <returns>a NordeviaPoint object</returns>
        public NordeviaPoint BottomLeft => new NordeviaPoint(Left, Bottom);

        /// <summary>
        ///     Gets the bottom-right corner of this nordeviaRect object.
        /// </summary>
        /// <returns>a NordeviaPoint object</returns>
        public NordeviaPoint BottomRight => new NordeviaPoint(Right, Bottom);

        /// <summary>
        ///     Gets a value indicating whether this nordeviaRect object is the
        ///     the Empty rectangular.
        /// </summary>
        /// <returns>
        ///     True if this nordeviaRect object is the empty
        /// </returns>
        public bool IsEmpty => width < 0;

        /// <summary>
        ///     Gets or sets the location of this nordeviaRect object as a
        ///     NordeviaPoint object.
        /// </summary>
        public NordeviaPoint Location
        {
            // Built fresh on each read; on an empty rect this is (+inf, +inf).
            get { return new NordeviaPoint(Left, Top); }
            set
            {
                // An empty rect cannot be moved this way and throws InvalidOperationException.
                if (IsEmpty)
                    throw new InvalidOperationException();

                // Writes through the X and Y setters, so PropertyChanged is raised for each.
                X = value.X;
                Y = value.Y;
            }
        }

        /// <summary>
        ///     Gets or sets the size of this object as a NordeviaSize object.
        /// </summary>
        public NordeviaSize Size
        {
            get
            {
                // Empty maps to NordeviaSize.Empty, because the NordeviaSize constructor would
                // reject the infinite negative fields.
                if (IsEmpty)
                    return NordeviaSize.Empty;

                return new NordeviaSize(width, height);
            }
            set
            {
                // Assigning an empty size empties the rect, location included, and raises
                // PropertyChanged for each value.
                if (value.IsEmpty)
                {
                    this.MakeEmpty();
                    this.OnPropertyChanged("X");
                    this.OnPropertyChanged("Y");
                    this.OnPropertyChanged("Width");
                    this.OnPropertyChanged("Height");
                    return;
                }

                // A rect that is already empty cannot be resized here; it throws
                // InvalidOperationException instead.
                if (IsEmpty) throw new InvalidOperationException();

                // Written through the setters, so PropertyChanged is raised for Width and
                // Height.
                Width = value.Width;
                Height = value.Height;
            }
        }

        /// <summary>
        ///     Gets the area of the rect in double precision
        /// </summary>
        public double Area
        {
            get
            {
                // Empty rects report 0 instead of the product of two negative infinities, which
                // would be positive infinity.
                if (!IsEmpty)
                    return this.Width * this.Height;
                return 0.0;
            }
        }

        /// <summary>
        ///     Intersects two instances and returns the result
        /// </summary>
        /// <param name="a">Intersect from this source</param>
        /// <param name="b">Intersecting instance</param>
        /// <returns>A nordeviaRect instance</returns>
        public static NordeviaRect Intersect(NordeviaRect a, NordeviaRect b)
        {
            // The overlap runs from the larger of the two left edges to the smaller of the two
            // right edges, and likewise vertically. Example: (0,0,10,10) and (5,5,10,10) give x=5,
            // right=10, y=5, bottom=10, so the result is (5,5,5,5).
            var x = Math.Max(a.X, b.X);
            var right = Math.Min(a.X + a.Width, b.X + b.Width);
            var y = Math.Max(a.Y, b.Y);
            var bottom = Math.Min(a.Y + a.Height, b.Y + b.Height);
            // The >= test lets rects that only touch produce a zero-width or zero-height result:
            // (0,0,10,10) and (10,0,5,5) give (10,0,0,5), not Empty.
            if (right >= x && bottom >= y)
                return new NordeviaRect(x, y, right - x, bottom - y);
            
            // Each call builds a new empty instance.
            return Empty;
        }

        /// <summary>
        ///     Gets the sets the empty
        /// </summary>
        /// <returns></returns>
        private static NordeviaRect CreateEmptyRect()
        {
            // Uses the private constructor so the empty rect is built without the negative-size
            // check.
            return new NordeviaRect
            {
                Left = double.PositiveInfinity,
                Top = double.PositiveInfinity,
                width = double.NegativeInfinity,
                height = double.NegativeInfinity
            };
        }

        /// <summary>
        ///     Compares the supplied nordeviaRect instances and
        ///     determines if they are equal
        /// </summary>
        /// <param name="rect1">Lhs</param>
        /// <param name="rect2">Rhs</param>
        /// <returns>True if the supplied instances are equal</returns>
        public static bool Equals(NordeviaRect rect1, NordeviaRect rect2)
        {
            // Returns false if either side is null, including when both are null.
            if (rect1 == null || rect2 == null) return false;

            // Any two empty rects are equal, whatever location they store.
            if (rect1.IsEmpty)
                return rect2.IsEmpty;
            // Exact double comparison, with no tolerance.
            return rect1.X.Equals(rect2.X) && rect1.Y.Equals(rect2.Y) && rect1.Width.Equals(rect2.Width) &&
                   rect1.Height.Equals(rect2.Height);
        }

        /// <summary>
        ///     Determines if this nordeviaRect object is equal to another
        /// </summary>
        /// <param name="value">The rect to compare to</param>
        /// <returns>True if the two are equal</returns>
        public bool Equals(NordeviaRect value)
        {
            return NordeviaRect.Equals(this, value);
        }

        /// <summary>
        ///     Determines if teh specified nordeviaPoint is
        ///     within this nordeviaRect object
        /// </summary>
        /// <param name="point">The nordeviaPoint to check</param>
        /// <returns>True if the point is contained</returns>
        public bool ContainsPoint(NordeviaPoint point)
        {
            // Edges count as inside, so point (10,5) is in (0,0,10,10).
            var withinX = point.X >= X && point.X <= X + Width;
            var withinY = point.Y >= Y && point.Y <= Y + Height;
            return withinX && withinY;
        }

        /// <summary>
        ///     Determines if this nordeviaRect object overlaps with
        ///     another
        /// </summary>
        /// <param name="otherRect">Rect to compare to</param>
        /// <returns>True if this rect overlaps with the specified</returns>
        public bool IntersectsWith(NordeviaRect otherRect)
        {
            ValueGuard.ThrowIfNull(otherRect, "otherRect");
            // Strict comparisons, so rects that only share an edge do not intersect here, even
            // though Intersect returns a zero-size rect for them.
            return otherRect.X < X + Width && X < otherRect.X + otherRect.Width && otherRect.Y < Y + Height &&
                   Y < otherRect.Y + otherRect.Height;
        }

        /// <summary>
        ///     Returns a string representation of this object
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Example: location (2,3) and size (10,5) print as {2,3}:{10,5}.
            return $"{Location}:{Size}";
        }

        /// <summary>
        ///     Converts this object into a Rectangle object. Care must be
        ///     taken when casting doubles to int.
        /// </summary>
        /// <returns>A Rectangle instance</returns>
        public Rectangle AsRectangle()
        {
            // Convert.ToInt32 rounds to the nearest integer, with halves going to the even value,
            // so 2.5 becomes 2 and 3.5 becomes 4. An empty rect throws OverflowException, since
            // infinity has no int value.
            return new Rectangle(Convert.ToInt32(X), Convert.ToInt32(Y), Convert.ToInt32(Width), Convert.ToInt32(Height));
        }

        /// <summary>
        ///     Raises the <see cref="PropertyChanged" /> event.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the name when none is passed, but the setters here pass it
            // explicitly.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        ///     Represents empty rectangle
        /// </summary>
        private void MakeEmpty()
        {
            // Same values as CreateEmptyRect. The fields are written directly, so no
            // PropertyChanged is raised.
            Left = double.PositiveInfinity;
            Top = double.PositiveInfinity;
            width = double.NegativeInfinity;
            height = double.NegativeInfinity;
        }
    }
}

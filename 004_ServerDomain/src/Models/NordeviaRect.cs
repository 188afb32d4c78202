/*
 * Axis-aligned rectangle of doubles that raises PropertyChanged whenever X, Y, Width or Height is
 * set, and is serialized to XML as those four attributes. The empty rectangle is encoded as
 * positive-infinity X and Y with negative-infinity Width and Height, and IsEmpty tests only for a
 * negative width. Edges, corners, Size, Area and Equals honour that empty state. Intersect,
 * ContainsPoint and IntersectsWith do plain arithmetic on the raw fields, where the infinities
 * make empty inputs fail their comparisons. AsRectangle converts to an integer System.Drawing
 * rectangle by rounding.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using Core.Utility;

namespace Server.Domain.Models
{
    public class NordeviaRect : INotifyPropertyChanged
    {
        private double width;

        private double height;

        private double x;

        private double y;

        /// <summary>
        /// Rejects a negative width or height with ArgumentException, so this constructor can't
        /// build the empty state; negative coordinates are allowed.
        /// </summary>
        public NordeviaRect(double x, double y, double width, double height)
        {
            if (width < 0 || height < 0)
                throw new ArgumentException();

            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Copies the integer rectangle's location and size directly, with no check for negative
        /// width or height.
        /// </summary>
        public NordeviaRect(Rectangle rect)
        {
            ValueGuard.ThrowIfNull(rect, nameof(rect));

            X = rect.X;
            Y = rect.Y;
            Width = rect.Width;
            Height = rect.Height;
        }

        /// <summary>
        /// An empty size produces the empty rectangle; otherwise the rectangle sits at the origin
        /// with that size.
        /// </summary>
        public NordeviaRect(NordeviaSize size)
        {
            if (size.IsEmpty)
            {
                MakeEmpty();
                return;
            }

            X = Y = 0;
            Width = size.Width;
            Height = size.Height;
        }

        /// <summary>
        /// As with the size-only constructor, an empty size discards the point and yields the empty
        /// encoding.
        /// </summary>
        public NordeviaRect(NordeviaPoint point, NordeviaSize size)
        {
            if (size.IsEmpty)
            {
                MakeEmpty();
                return;
            }

            X = point.X;
            Y = point.Y;
            Width = size.Width;
            Height = size.Height;
        }

        /// <summary>
        /// Copies all four values, so an empty source gives an empty clone because its infinities
        /// carry over.
        /// </summary>
        public NordeviaRect(NordeviaRect rectToClone)
        {
            ValueGuard.ThrowIfNull(rectToClone, nameof(rectToClone));

            X = rectToClone.X;
            Y = rectToClone.Y;
            Height = rectToClone.Height;
            Width = rectToClone.Width;
        }

        /// <summary>
        /// Used by CreateEmptyRect, which fills the fields directly through an object initializer.
        /// </summary>
        private NordeviaRect()
        {
        }

        /// <summary>
        /// Returns a fresh instance on every access, so setting properties on it never changes what
        /// later calls get.
        /// </summary>
        [Browsable(false)]
        public static NordeviaRect Empty => CreateEmptyRect();

        [XmlAttribute(nameof(Width))]
        public double Width
        {
            get => width;
            // Any value is stored; a negative width turns IsEmpty true without resetting X, Y or
            // Height.
            set
            {
                width = value;
                OnPropertyChanged();
            }
        }

        [XmlAttribute(nameof(Height))]
        public double Height
        {
            get => height;
            set
            {
                height = value;
                OnPropertyChanged();
            }
        }

        [XmlAttribute(nameof(X))]
        public double X
        {
            get => x;
            set
            {
                x = value;
                OnPropertyChanged();
            }
        }

        [XmlAttribute(nameof(Y))]
        public double Y
        {
            get => y;
            set
            {
                y = value;
                OnPropertyChanged();
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public double Left => x;

        [XmlIgnore]
        [Browsable(false)]
        public double Top => y;

        /// <summary>
        /// The empty rectangle reports negative infinity; otherwise x plus width, e.g. x 10 and
        /// width 5 give 15.
        /// </summary>
        [XmlIgnore]
        public double Right => IsEmpty ? double.NegativeInfinity : x + width;

        /// <summary>
        /// Same rule as Right, applied to the vertical axis.
        /// </summary>
        [XmlIgnore]
        public double Bottom => IsEmpty ? double.NegativeInfinity : y + height;

        [XmlIgnore]
        public NordeviaPoint TopLeft => new NordeviaPoint(Left, Top);

        [XmlIgnore]
        public NordeviaPoint TopRight => new NordeviaPoint(Right, Top);

        [XmlIgnore]
        public NordeviaPoint BottomLeft => new NordeviaPoint(Left, Bottom);

        [XmlIgnore]
        public NordeviaPoint BottomRight => new NordeviaPoint(Right, Bottom);

        /// <summary>
        /// Emptiness depends on width alone, so a negative height with a non-negative width still
        /// counts as non-empty.
        /// </summary>
        [XmlIgnore]
        public bool IsEmpty => width < 0;

        [XmlIgnore]
        public NordeviaPoint Location
        {
            get => new NordeviaPoint(x, y);
            set
            {
                // Moving an empty rectangle is refused, since finite X and Y with
                // negative-infinity size would match neither state.
                if (IsEmpty)
                    throw new InvalidOperationException();

                X = value.X;
                Y = value.Y;
            }
        }

        [XmlIgnore]
        public NordeviaSize Size
        {
            // NordeviaSize.Empty is returned for an empty rectangle because the NordeviaSize
            // constructor would reject the negative infinities.
            get =>
                IsEmpty
                    ? NordeviaSize.Empty
                    : new NordeviaSize(width, height);
            set
            {
                // MakeEmpty writes the fields without notifications, so change events are raised
                // here by hand for all four properties.
                if (value.IsEmpty)
                {
                    MakeEmpty();
                    OnPropertyChanged(nameof(X));
                    OnPropertyChanged(nameof(Y));
                    OnPropertyChanged(nameof(Width));
                    OnPropertyChanged(nameof(Height));
                    return;
                }

                // A real size can't be applied to an empty rectangle because X and Y would stay at
                // positive infinity.
                if (IsEmpty)
                    throw new InvalidOperationException();

                Width = value.Width;
                Height = value.Height;
            }
        }

        /// <summary>
        /// Empty rectangles report zero rather than the product of two negative infinities, which
        /// would be positive infinity.
        /// </summary>
        public double Area => !IsEmpty ? Width * Height : 0;

        /// <summary>
        /// Takes the larger left and top edges and the smaller right and bottom edges. For
        /// {0,0,10,10} and {5,5,10,10}: left 5, right 10, top 5, bottom 10, giving {5,5,5,5}.
        /// Rectangles that only touch give a zero-width or zero-height result rather than Empty. An
        /// empty input makes its right edge infinity plus negative infinity, which is NaN, so the
        /// comparison fails and Empty is returned.
        /// </summary>
        public static NordeviaRect Intersect(NordeviaRect a, NordeviaRect b)
        {
            double leftSide = Math.Max(a.X, b.X);
            double rightSide = Math.Min(a.X + a.Width, b.X + b.Width);

            double top = Math.Max(a.Y, b.Y);
            double bottom = Math.Min(a.Y + a.Height, b.Y + b.Height);

            if (rightSide >= leftSide && bottom >= top)
                return new NordeviaRect(leftSide, top, rightSide - leftSide, bottom - top);

            return Empty;
        }

        /// <summary>
        /// A null on either side is unequal, so even two nulls compare false. Any two empty
        /// rectangles are equal regardless of their fields; otherwise all four values must match.
        /// </summary>
        public static bool Equals(NordeviaRect rect1, NordeviaRect rect2)
        {
            if (rect1 == null || rect2 == null)
                return false;

            if (rect1.IsEmpty)
                return rect2.IsEmpty;
            if (rect1.X.Equals(rect2.X) && rect1.Y.Equals(rect2.Y) && rect1.Width.Equals(rect2.Width))
                return rect1.Height.Equals(rect2.Height);

            return false;
        }

        public bool Equals(NordeviaRect value)
        {
            return Equals(this, value);
        }

        /// <summary>
        /// Edges are inclusive, so {10,10} lies inside {0,0,10,10}. An empty rectangle contains no
        /// point, because X + Width is NaN.
        /// </summary>
        public bool ContainsPoint(NordeviaPoint point)
        {
            bool withinX = point.X >= X && point.X <= X + Width;
            bool withinY = point.Y >= Y && point.Y <= Y + Height;

            return withinX && withinY;
        }

        /// <summary>
        /// Unlike ContainsPoint, the comparisons are strict, so rectangles sharing only an edge
        /// don't intersect: {0,0,10,10} and {10,0,5,5} give false because 10 &lt; 10 fails.
        /// </summary>
        public bool IntersectsWith(NordeviaRect otherRect)
        {
            ValueGuard.ThrowIfNull(otherRect, nameof(otherRect));

            return otherRect.X < X + Width &&
                   X < otherRect.X + otherRect.Width &&
                   otherRect.Y < Y + Height &&
                   Y < otherRect.Y + otherRect.Height;
        }

        public override string ToString()
        {
            // Joins the point and size text, e.g. {1,2}:{3,4}.
            return $"{Location}:{Size}";
        }

        /// <summary>
        /// Any infinite field yields Rectangle.Empty, which covers the empty encoding.
        /// Convert.ToInt32 rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4, and it throws
        /// OverflowException for values outside the int range.
        /// </summary>
        public Rectangle AsRectangle()
        {
            if (double.IsInfinity(X) || double.IsInfinity(Y) || double.IsInfinity(Height) || double.IsInfinity(Width))
                return Rectangle.Empty;

            return new Rectangle(Convert.ToInt32(X), Convert.ToInt32(Y), Convert.ToInt32(Width), Convert.ToInt32(Height));
        }

        private static NordeviaRect CreateEmptyRect()
        {
            return new NordeviaRect {x = double.PositiveInfinity, y = double.PositiveInfinity, width = double.NegativeInfinity, height = double.NegativeInfinity};
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void MakeEmpty()
        {
            // Writes the fields directly, so no PropertyChanged is raised; the Size setter sends
            // the notifications itself.
            x = double.PositiveInfinity;
            y = double.PositiveInfinity;
            width = double.NegativeInfinity;
            height = double.NegativeInfinity;
        }
    }
}

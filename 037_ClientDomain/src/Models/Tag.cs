using System;
using Core.Utility;

namespace Client.Domain.Models
{
    /// <summary>
    /// Object representing a user tag.
    /// </summary>
    public class Tag : ITag, IEquatable<Tag>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Tag" /> class.
        /// </summary>
        /// <param name="name">The tag name.</param>
        /// <param name="isLocationTag">If true, this item is a location type tag.</param>
        /// <exception cref="ArgumentNullException">Name</exception>
        public Tag(string name, bool isLocationTag = false)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, nameof(name));

            Name = name;
            IsLocationTag = isLocationTag;
        }

        /// <summary>
        /// Gets the tag name.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is location type tag.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is location tag; otherwise, <c>false</c>.
        /// </value>
        public bool IsLocationTag { get; }

        /// <summary>
        /// Overloaded equality operator.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// True if equal; False otherwise.
        /// </returns>
        public static bool operator ==(Tag left, Tag right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Overloaded inequality operator.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// True if not equal; False otherwise.
        /// </returns>
        public static bool operator !=(Tag left, Tag right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Determines whether the specified <see cref="Tag" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Tag" /> to compare with
        /// the current <see cref="Tag" />.</param>
        /// <returns>
        /// True if the specified <see cref="Tag" /> is equal to this instance; otherwise, False.
        /// </returns>
        public bool Equals(Tag other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return string.Equals(Name, other.Name);
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="Tag" /> to compare with
        /// the current <see cref="Tag" />.</param>
        /// <returns>
        /// True if the specified <see cref="object" /> is equal to this instance; otherwise, False.
        /// </returns>
        /// <seealso cref="Equals(Tag other)" />
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj.GetType() == GetType() && Equals((Tag)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            return Name == null ? 0 : Name.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return Name;
        }
    }
}

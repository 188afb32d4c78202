using System;
using System.Collections.Generic;

namespace Core.Utility
{
    /// <summary>
    /// Argument checks shared by the whole code base.
    /// </summary>
    public static class ValueGuard
    {
        public static T ThrowIfNull<T>(this T value, string name)
        {
            if (value == null)
            {
                throw new ArgumentNullException(name);
            }

            return value;
        }

        public static void ThrowIfNullOrEmpty(this string value, string name)
        {
            ThrowIfNull(value, name);
            if (value.Length == 0)
            {
                throw new ArgumentException("Value cannot be empty.", name);
            }
        }

        public static void ThrowIfNullEmptyOrWhitespace(this string value, string name)
        {
            ThrowIfNullOrEmpty(value, name);
            if (string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException("Value cannot be white space.", name);
            }
        }

        public static void ThrowIfNullOrEmpty<T>(this ICollection<T> value, string name)
        {
            ThrowIfNull(value, name);
            if (value.Count == 0)
            {
                throw new ArgumentException("Value cannot be empty.", name);
            }
        }

        public static void ThrowIfEmpty<T>(this T value, string name)
        {
            if (IsDefault(value))
            {
                throw new ArgumentException("Value cannot be empty.", name);
            }
        }

        public static void ThrowIfDefault<T>(this T value, string name)
        {
            if (IsDefault(value))
            {
                throw new ArgumentException("Value cannot be the default value.", name);
            }
        }

        public static void ThrowIfNegative(this int value, string name)
        {
            if (value < 0)
            {
                throw new ArgumentOutOfRangeException(name, value, "Value cannot be negative.");
            }
        }

        public static void ThrowIfLessThanOrEqualTo<T>(this T value, T limit, string name) where T : IComparable<T>
        {
            if (value.CompareTo(limit) <= 0)
            {
                throw new ArgumentOutOfRangeException(name, value, $"Value must be greater than {limit}.");
            }
        }

        public static void ThrowIfNotInRange<T>(this T value, T minimum, T maximum, string name) where T : IComparable<T>
        {
            if (value.CompareTo(minimum) < 0 || value.CompareTo(maximum) > 0)
            {
                throw new ArgumentOutOfRangeException(name, value, $"Value must be between {minimum} and {maximum}.");
            }
        }

        public static bool IsNull<T>(T value)
        {
            return value == null;
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsDefault<T>(T value)
        {
            return EqualityComparer<T>.Default.Equals(value, default(T));
        }

        /// <summary>
        /// The check in the plain form that a class naming this one with <c>using static</c> can call.
        /// </summary>
        public static void ThrowIfNull(object value, string name)
        {
            ThrowIfNull<object>(value, name);
        }

        public static bool IsNullOrEmpty<T>(this ICollection<T> value)
        {
            return value == null || value.Count == 0;
        }
    }
}

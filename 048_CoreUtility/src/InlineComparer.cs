using System;
using System.Collections.Generic;

namespace Core.Utility
{
    /// <summary>
    /// Builds an IEqualityComparer from two delegates, for use with dictionaries, sets and LINQ
    /// without writing a separate comparer class.
    /// </summary>
    public class InlineComparer<T> : IEqualityComparer<T>
    {
        readonly Func<T, T, Boolean> getEquals;
        readonly Func<T, int> getHashCode;

        /// <summary>
        /// The two delegates must agree: items that are equal by the first must get equal hashes
        /// from the second. Neither delegate is checked for null.
        /// </summary>
        public InlineComparer(Func<T, T, Boolean> equals, Func<T, int> hashCode)
        {
            this.getEquals = equals;
            this.getHashCode = hashCode;
        }

        public bool Equals(T x, T y)
        {
            return getEquals(x, y);
        }

        public int GetHashCode(T obj)
        {
            return getHashCode(obj);
        }
    }
}

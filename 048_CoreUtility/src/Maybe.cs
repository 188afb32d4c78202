using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Core.Utility
{
    /// <summary>
    /// An optional value stored as a sequence of zero or one items, so it can be enumerated or
    /// queried with LINQ.
    /// </summary>
    public class Maybe<T> : IEnumerable<T>
    {
        private readonly IEnumerable<T> value;

        public Maybe()
        {
            value = new T[0];
        }

        public Maybe(T passedValue)
        {
            // Null is rejected, so a present value is never null.
            ValueGuard.ThrowIfNull(passedValue, nameof(passedValue));

            value = new[] { passedValue };
        }

        public bool HasValue => value.Any();

        /// <summary>
        /// Single throws InvalidOperationException when the sequence is empty, so check HasValue
        /// first.
        /// </summary>
        public T Value => value.Single();

        public IEnumerator<T> GetEnumerator()
        {
            return value.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public T GetValueOrDefault(T defaultValue)
        {
            // The fallback must also be non-null; for example, an empty Maybe given the fallback 5
            // returns 5.
            ValueGuard.ThrowIfNull(defaultValue, nameof(defaultValue));

            return value.DefaultIfEmpty(defaultValue).Single();
        }
    }
}

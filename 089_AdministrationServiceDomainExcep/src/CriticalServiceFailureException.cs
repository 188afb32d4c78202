/*
 * Declares an exception type with no state of its own, which passes its message and cause
 * unchanged to the Exception base.
 */
using System;

namespace Administration.Service.Domain.Exceptions { 
    [Serializable]
    public class CriticalServiceFailureException : Exception {
        public CriticalServiceFailureException() : base() { }
        public CriticalServiceFailureException(string message) : base(message) { }
        /// <summary>
        /// Stores the caught exception as InnerException, so callers can still reach the first
        /// error and its stack trace.
        /// </summary>
        public CriticalServiceFailureException(string message, Exception inner) : base(message, inner) { }
    }
}

/*
 * Declares a second exception type with no fields of its own, whose three constructors match those
 * of Exception.
 */
using System;

namespace Administration.Service.Domain.Exceptions {
    /// <summary>
    /// Marks the type serializable, as the other exception type is.
    /// </summary>
    [Serializable]
    public class FailedToCreateEventLogException : Exception {
        public FailedToCreateEventLogException() : base() { }
        public FailedToCreateEventLogException(string message) : base(message) { }
        public FailedToCreateEventLogException(string message, Exception inner) : base(message, inner) { }
    }
}

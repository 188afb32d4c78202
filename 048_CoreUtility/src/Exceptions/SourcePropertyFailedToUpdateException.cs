/*
 * An exception that pairs its message with a free-text description of why a source update failed.
 * The description is stored unchecked.
 */
namespace Core.Utility.Exceptions
{
    using System;

    public class SourcePropertyFailedToUpdateException : Exception
    {
        public SourcePropertyFailedToUpdateException(string message, string sourceUpdateFailureInfo)
            : base(message)
        {
            this.SourceUpdateFailureInfo = sourceUpdateFailureInfo;
        }

        public string SourceUpdateFailureInfo { get; }
    }
}

/*
 * Maps each FileSystemChangeType to the SourceChangeType with the same name, so Created, Deleted,
 * Renamed and Changed carry over one-to-one.
 */
namespace Core.Utility.Filesystem
{
    using System;

    public static class FileSystemChangeTypeExtensions
    {
        /// <summary>
        /// The {0} placeholder receives the unmapped FileSystemChangeType value when the exception
        /// is built.
        /// </summary>
        private static readonly string NotImplementedExceptionMessage =
            "There is no converstion from FileSystemChangeType {0} to a NotificationChangeType";

        public static SourceChangeType GetSourceChangeType(this FileSystemChangeType fileSystemChangeType)
        {
            switch (fileSystemChangeType)
            {
                case FileSystemChangeType.Created:
                    return SourceChangeType.Created;
                case FileSystemChangeType.Deleted:
                    return SourceChangeType.Deleted;
                case FileSystemChangeType.Renamed:
                    return SourceChangeType.Renamed;
                case FileSystemChangeType.Changed:
                    return SourceChangeType.Changed;
                // Any other value, such as (FileSystemChangeType)99, throws
                // NotImplementedException with that value in its message, so adding an enum member
                // needs a matching case here.
                default:
                    throw new NotImplementedException(string.Format(
                        NotImplementedExceptionMessage, fileSystemChangeType));
            }
        }
    }
}

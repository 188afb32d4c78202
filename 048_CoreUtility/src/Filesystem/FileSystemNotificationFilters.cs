/*
 * Marks which file properties to watch. Each member is one bit, so members combine with bitwise
 * OR; for example, FileName | LastWrite gives 1 + 16 = 17. No member uses 128.
 */
using System;

namespace Core.Utility.Filesystem
{
    [Flags]
    public enum FileSystemNotificationFilters
    {
        FileName = 1,
        DirectoryName = 2,
        Attributes = 4,
        Size = 8,
        LastWrite = 16,
        LastAccess = 32,
        CreationTime = 64,
        Security = 256
    }
}

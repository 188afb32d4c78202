/*
 * Flags describing how code accesses a collection; UpdatedContent includes ModifyExistingContent's
 * bit, so its value is 2 | 4 = 6.
 */
using System;

namespace DesktopServer.Domain.Annotations
{
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,

        Read = 1,

        ModifyExistingContent = 2,

        UpdatedContent = ModifyExistingContent | 4
    }
}

/*
 * Seek parameter bits that combine as flags in an unsigned 32-bit field.
 */
using System;

namespace NativeAPIs.ManagedSqx.Seeking.Enums
{
    [Flags]
    public enum SqxSeekParamFlags : uint
    {
        Rate = 1,
        StartTime = 2
    }
}

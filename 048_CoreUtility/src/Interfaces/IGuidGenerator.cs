/*
 * Returns a Guid through an injectable interface instead of a direct static call.
 */
using System;

namespace Core.Utility.Interfaces
{
    public interface IGuidGenerator
    {
        Guid GetGuid();
    }
}

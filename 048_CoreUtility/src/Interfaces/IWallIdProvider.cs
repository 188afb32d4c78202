/*
 * Provides the WallId as a read-only Guid.
 */
using System;

namespace Core.Utility.Interfaces
{
    public interface IWallIdProvider
    {
        Guid WallId { get; }
    }
}

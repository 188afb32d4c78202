/*
 * Lists the scroll speeds for a banner, with Off as value zero and so the default.
 */
using System;

namespace Server.Domain.Enums
{
    [Serializable]
    public enum BannerScrollSpeed
    {
        Off,
        Slow,
        Medium,
        Fast
    }
}

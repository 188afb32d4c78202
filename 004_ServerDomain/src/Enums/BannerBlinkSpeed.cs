/*
 * Lists the blink speeds for a banner, with Off as value zero and so the default.
 */
using System;

namespace Server.Domain.Enums
{
    [Serializable]
    public enum BannerBlinkSpeed
    {
        Off,
        Slow,
        Medium,
        Fast
    }
}

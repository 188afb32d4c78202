/*
 * Bit flags for status, so values combine: Fan1 | Backlight is 0x05, and Normal (0) means no bit
 * is set.
 */
namespace DisplayInfo.Protocols.Implementations.Melvirix.SeriesLM55P2
{
    using System;

    using DisplayInfo;

    [Flags]
    internal enum LM55P2StatusFlags
    {
        Normal = 0x00,
        Fan1 = 0x01,
        Fan2 = 0x02,
        Backlight = 0x04,
    }

}

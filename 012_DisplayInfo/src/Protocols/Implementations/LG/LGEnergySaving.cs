/*
 * LG energy saving levels with explicit values 0 to 5, ending in ScreenOff.
 */
using System.ComponentModel;

namespace DisplayInfo.Protocols.Implementations.LG
{
    [TypeConverter(typeof(LGEnumConverter))]
    public enum LGEnergySaving
    {
        Off = 0,
        Minimum = 1,
        Medium = 2,
        Maximum = 3,
        Automatic = 4,
        ScreenOff = 5
    }
}

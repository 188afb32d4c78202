/*
 * Reverse scan settings: Off 0, On 1, Auto 2.
 */
using System.Xml.Serialization;

namespace DisplayInfo
{
    public enum ReverseScan
    {
        Off = 0,
        On = 1,
        Auto = 2
    }
}

/*
 * Acknowledgement codes NG = 0 and OK = 1, converted through LGEnumConverter.
 */
using System.ComponentModel;

namespace DisplayInfo.Protocols.Implementations.LG
{
    [TypeConverter(typeof(LGEnumConverter))]
    public enum ACK
    {
        NG = 0,
        OK = 1
    }
}

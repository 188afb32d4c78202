/*
 * Scan reverse modes with explicit values 1 to 3.
 */
namespace DisplayInfo.Protocols.Implementations.NEC
{
    internal enum NECScanReverseMode
    {
        None = 1,

        Auto = 2,

        Manual = 3,

    }
}

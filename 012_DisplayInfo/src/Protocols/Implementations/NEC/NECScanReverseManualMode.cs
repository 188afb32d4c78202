/*
 * Manual scan reverse choices, with explicit values 1 and 2.
 */
namespace DisplayInfo.Protocols.Implementations.NEC
{
    internal enum NECScanReverseManualMode
    {
        NonReverse = 1,

        Reverse = 2,
    }
}

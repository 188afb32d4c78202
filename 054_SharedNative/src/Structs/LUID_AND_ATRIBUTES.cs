/*
 * Pairs a LUID with its attribute flags, as Win32 token privilege entries do.
 */
namespace Shared.Native.Structs
{
    public struct LUID_AND_ATRIBUTES
    {
        public LUID Luid;
        public int Attributes;
    }
}

/*
 * Token kinds, numbered from 1: a primary token or an impersonation token.
 */
namespace Shared.Native.Enums
{
    public enum TOKEN_TYPE
    {
        TokenPrimary = 0x1,
        TokenImpersonation = 0x2,
    }
}

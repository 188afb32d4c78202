/*
 * Impersonation levels for a security token, from anonymous (0) up to delegation (3).
 */
namespace Shared.Native.Enums
{
    public enum SECURITY_IMPERSONATION_LEVEL
    {
        SecurityAnonymous = 0x0,
        SecurityIdentification = 0x1,
        SecurityImpersonation = 0x2,
        SecurityDelegation = 0x3,
    }
}

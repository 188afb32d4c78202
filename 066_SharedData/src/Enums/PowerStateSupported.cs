/*
 * How much of power control is supported, from none to full.
 */
namespace Shared.Data.Enums
{
    public enum PowerStateSupported
    {
        NotSupported,
        PartiallySupported,
        FullySupported
    }
}

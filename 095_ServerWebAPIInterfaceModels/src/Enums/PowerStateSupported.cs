/*
 * Support levels run from none to full, and NotSupported is 0, the default.
 */
namespace Server.WebAPI.Interface.Models.Enums
{
    public enum PowerStateSupported
    {
        NotSupported,
        PartiallySupported,
        FullySupported
    }
}

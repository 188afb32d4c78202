/*
 * States of display control support; values run implicitly from NotSupported 0 to Supported 5.
 */
namespace Shared.Data.Enums
{
    public enum DisplayControlState
    {
        NotSupported,
        SupportedAndNotConfigured,
        SupportedConfiguredAndConnected,
        SupportedConfiguredAndNotConnected,
        None,
        Supported
    }
}

/*
 * Severity of a splash screen message; Undefined has value zero, the default.
 */
namespace Server.Provider.Quant.Enums
{
    public enum SplashScreenMessageType
    {
        Undefined,
        Information,
        Warning,
        Error
    }
}

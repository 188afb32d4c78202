/*
 * Severity levels for an info bar message, Error through Success.
 */
namespace Client.WallManagement.Enums
{
    public enum InfoBarSeverity
    {
        Error,
        Warning,
        Information,
        Success,
    }
}

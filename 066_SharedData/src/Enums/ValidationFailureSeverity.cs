/*
 * Severity of a validation failure; Warning is 0 and so the default.
 */
namespace Shared.Data.Enums
{
    public enum ValidationFailureSeverity
    {
        Warning,
        Error
    }
}

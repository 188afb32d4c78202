using Shared.Data.Enums;

namespace DesktopServer.Domain.Validation.ValidationCodes
{
    public class ValidationCodeFlyWeight
    {
        public ValidationCodeFlyWeight(string validationCode, string description, ValidationFailureSeverity severity)
        {
            ValidationCode = validationCode;
            Description = description;
            Severity = severity;
        }

        public string ValidationCode { get; }

        public string Description { get; }

        public ValidationFailureSeverity Severity { get; }
    }
}

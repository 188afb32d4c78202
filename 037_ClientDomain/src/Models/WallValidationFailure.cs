using Shared.Data.Enums;

namespace Client.Domain.Models
{
    /// <summary>
    /// Information regarding a wall failure.
    /// </summary>
    public class WallValidationFailure
    {
        /// <summary>
        /// Machine readable validation code.
        /// </summary>
        public string ValidationCode { get; set; }

        /// <summary>
        /// Human readable validation description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Validation Failure Severity
        /// </summary>
        public ValidationFailureSeverity Severity { get; set; }
    }
}

/*
 * Shared helper that records an error pair in a validation model and skips repeats.
 */
using Client.Domain.Models;

namespace Client.Shell.SourceProperties.Validation
{
    public abstract class SourcePropertiesValidationBase
    {
        /// <summary>
        /// Repeats are detected by the short text only. If it is already present, neither string is
        /// added, which keeps ShortenError and FullErrors in step.
        /// </summary>
        internal void AddError(string error, string fullError, SourcePropertyValidationModel sourcePropertyValidationInfo)
        {
            if (sourcePropertyValidationInfo.ShortenError.Contains(error))
            {
                return;
            }

            sourcePropertyValidationInfo.ShortenError.Add(error);
            sourcePropertyValidationInfo.FullErrors.Add(fullError);
        }
    }
}

using System.Collections.Generic;

namespace Client.Domain.Models
{
    public class SourcePropertyValidationModel
    {
        public SourcePropertyValidationModel()
        {
            ShortenError = new List<string>();
            FullErrors = new List<string>();
        }

        public bool HasErrors => ShortenError.Count != 0;

        /// <summary>
        /// Get list of shorted source validation Error messages.
        /// </summary>
        public List<string> ShortenError { get; }

        /// <summary>
        /// Get list of full source validation Error messages.
        /// </summary>
        public List<string> FullErrors { get; }

        public void Reset()
        {
            ShortenError.Clear();
            FullErrors.Clear();
        }
    }
}

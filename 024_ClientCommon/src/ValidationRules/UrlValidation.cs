using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Client.Domain.Enums;

namespace Client.Common.ValidationRules
{
    /// <summary>
    /// Checks that a value is an absolute URL, and a file path only where files are supported, and
    /// tells the owner through the handler given to SetUp when the errors of a property change.
    /// </summary>
    public class UrlValidation : IUrlValidation
    {
        private readonly List<string> errors = new List<string>();
        private EventHandler<DataErrorsChangedEventArgs> errorsChanged;

        public bool HasErrors => errors.Count > 0;

        public IEnumerable GetErrors()
        {
            return errors;
        }

        public void SetUp(EventHandler<DataErrorsChangedEventArgs> errorsChanged)
        {
            this.errorsChanged = errorsChanged;
        }

        public void Validate(string value, string propertyName, SourceDefinitionType sourceDefinitionType, bool supportsFiles = true)
        {
            errors.Clear();

            if (string.IsNullOrWhiteSpace(value))
            {
                errors.Add("A URL is required.");
            }
            else if (!Uri.TryCreate(value, UriKind.Absolute, out var uri))
            {
                errors.Add("The URL is not valid.");
            }
            else if (uri.IsFile && !supportsFiles)
            {
                errors.Add("A file cannot be used here.");
            }

            errorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}

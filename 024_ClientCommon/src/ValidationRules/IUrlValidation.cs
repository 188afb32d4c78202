/*
 * Checks a string value for a named property and source definition type, reporting errors through
 * the handler passed to SetUp.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Client.Domain.Enums;

namespace Client.Common.ValidationRules
{
    public interface IUrlValidation
    {
        bool HasErrors { get; }

        //Items per component
        IEnumerable GetErrors();
        void SetUp(EventHandler<DataErrorsChangedEventArgs> errorsChanged);

        /// <summary>
        /// supportsFiles defaults to true when callers leave it out.
        /// </summary>
        void Validate(string value,   string propertyName, 
            SourceDefinitionType sourceDefinitionType, bool supportsFiles = true);

    }
}

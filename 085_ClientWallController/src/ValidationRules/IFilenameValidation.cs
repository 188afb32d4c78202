/*
 * Declares filename validation with error state: Validate a value for a property, add a
 * file-exists error, read errors, and register an errors-changed callback.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace Client.WallController.ValidationRules
{
    public interface IFilenameValidation
    {
        bool HasErrors { get; }
        IEnumerable GetErrors();

        void SetErrorChangeCallback(EventHandler<DataErrorsChangedEventArgs> errorsChanged);
        void Validate(string value, string propertyName);
        void AddFileExistsError(string propertyName);
    }
}

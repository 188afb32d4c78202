/*
 * Validates a file name entered for one property and keeps the resulting messages for the owning
 * view model. Validate clears earlier errors and records at most one: either an empty name, or a
 * name containing a character that the file system abstraction reports as invalid.
 * AddFileExistsError lets the caller replace the errors with an already-exists message. Each new
 * message is translated and reported through the callback given to SetErrorChangeCallback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Language.Interface.Language;
using Core.Utility;
using System.IO.Abstractions;

namespace Client.WallController.ValidationRules
{
    public class FilenameValidation : IFilenameValidation
    {
        private static readonly string TranslationKey = "FilenameValidation";
        private static readonly string EmptyPathIndex = "0001";
        private static readonly string EmptyPathDefault = "Filename must have a value.";
        private static readonly string InvalidCharIndex = "0002";
        private static readonly string InvalidCharDefault = "Filename cannot contain < > : \" / \\ | ? *";
        private static readonly string AlreadyExistsIndex = "0003";
        private static readonly string AlreadyExistsDefault = "Save failed, file already exists. ";
        private readonly ITranslate translate;
        private readonly IFileSystem fileSystem;
        private readonly List<string> errors = new List<string>();
        private event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        public FilenameValidation(ITranslate translation, IFileSystem file)
        {
            ValueGuard.ThrowIfNull(translation, nameof(translation));
            ValueGuard.ThrowIfNull(file, nameof(file));
            fileSystem = file;
            translate = translation;
        }

        public bool HasErrors => errors.Count > 0;

        public IEnumerable GetErrors()
        {
            // Returns null rather than an empty list when there are no errors.
            return errors.Count > 0 ? errors : null;
        }

        public void SetErrorChangeCallback(EventHandler<DataErrorsChangedEventArgs> errorsChanged)
        {
            // Replaces any callback set earlier rather than adding to it.
            ErrorsChanged = errorsChanged;
        }

        public void Validate(string value, string propertyName)
        {
            // Null throws; only the exact empty string fails the first check, so a whitespace-only
            // name passes it.
            ValueGuard.ThrowIfNull(value, nameof(value));
            ValueGuard.ThrowIfNullOrEmpty(propertyName, nameof(propertyName));

            // Clearing raises no ErrorsChanged; notification comes only from AddError.
            errors.Clear();

            if (value == string.Empty)
            {
                AddError(translate.Element(TranslationKey, EmptyPathIndex, EmptyPathDefault), propertyName);
                return;
            }

            // The invalid characters come from IFileSystem, so a substituted file system decides
            // which names fail.
            if (value.IndexOfAny(fileSystem.Path.GetInvalidFileNameChars()) != -1)
            {
                AddError(translate.Element(TranslationKey, InvalidCharIndex, InvalidCharDefault), propertyName);
                return;
            }

        }

        public void AddFileExistsError(string propertyName)
        {
            ValueGuard.ThrowIfNullOrEmpty(propertyName, nameof(propertyName));
            // Any earlier validation error is replaced by the already-exists message.
            errors.Clear();
            AddError(translate.Element(TranslationKey, AlreadyExistsIndex, AlreadyExistsDefault), propertyName);
        }

        private void AddError(string error, string propertyName)
        {
            // A message already present is not added again and raises no event.
            if (errors.Contains(error))
            {
                return;
            }

            errors.Add(error);
            RaiseErrorsChanged(propertyName);
        }

        private void RaiseErrorsChanged(string propertyName)
        {
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(propertyName));
        }
    }
}

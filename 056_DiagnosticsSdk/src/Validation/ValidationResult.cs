using System;
using System.Linq;
using System.Collections.Generic;
using Diagnostics.Sdk.Alarms;

namespace Diagnostics.Sdk.Validation
{
    public sealed class ValidationResult
        : IReadOnlyDictionary<string, ValidationResult>
    {
        /// <summary>
        /// Empty string array, used internally.
        /// </summary>
        private static readonly string[] EmptyStringArray = new string[0];

        /// <summary>
        /// Empty validation result array, used internally.
        /// </summary>
        private static readonly ValidationResult[] EmptyValidationResultArray = new ValidationResult[0];
        
        /// <summary>
        /// Empty results dictionary, used in the implementation of the IReadOnlyDictionary interface.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, ValidationResult> EmptyResultsDictionary =
            new Dictionary<string, ValidationResult>();

        /// <summary>
        /// The collection of the child validations.
        /// </summary>
        private readonly Dictionary<string, ValidationResult> _childValidations;

        /// <summary>
        /// Constructs a new validation result.
        /// </summary>
        public ValidationResult()
        {
            Rule   = null;
            Source = null;
            Status = ValidationStatus.Success;
            Message = null;
        }

        /// <summary>
        /// Constructs a new validation result from the specified validation status.
        /// </summary>
        /// <param name="status">The validation status.</param>
        public ValidationResult(ValidationStatus status)
        {
            Rule   = null;
            Source = null;
            Status = status;
            Message = null;
        }

        /// <summary>
        /// Constructs a new validation result from the specified validation status and message.
        /// </summary>
        /// <param name="status">The validation status.</param>
        /// <param name="message">The validation message.</param>
        public ValidationResult(ValidationStatus status, string message)
        {
            Rule   = null;
            Source = null;
            Status = status;
            Message = message;
        }

        /// <summary>
        /// Constructs a new validation result from the specified validation rule, status and message.
        /// </summary>
        /// <param name="rule">The validation rule.</param>
        /// <param name="status">The validation status.</param>
        /// <param name="message">The validation message.</param>
        public ValidationResult(ValidationRule rule, ValidationStatus status, string message)
        {
            Rule   = rule;
            Source = null;
            Status = status;
            Message = message;
        }

        /// <summary>
        /// Constructs a new validation result from the specified validation rule, alarm source, status and message.
        /// </summary>
        /// <param name="rule">The validation rule.</param>
        /// <param name="alarmSource">The source of the alarms created from this result.</param>
        /// <param name="status">The validation status.</param>
        /// <param name="message">The validation message.</param>
        public ValidationResult(ValidationRule rule, AlarmSource alarmSource, ValidationStatus status, string message)
        {
            if (alarmSource == null)
                throw new ArgumentNullException(nameof(alarmSource));

            Rule   = rule;
            Source = alarmSource;
            Status = status;
            Message = message;
        }

        /// <summary>
        /// Constructs a new validation result from the specified list of child validation results.
        /// </summary>
        /// <param name="childValidations">The child validation results.</param>
        public ValidationResult(List<ValidationResult> childValidations)
        {
            if (childValidations == null || !childValidations.Any())
                throw new ArgumentNullException(nameof(childValidations));

            Status = childValidations.Max(validation => validation.Status);

            // Combine the distinct logging messages, newline-seperated.
            var messages =
                childValidations
                    .Where(value => !string.IsNullOrWhiteSpace(value.Message))
                    .SelectMany(value => value.Message.Split(new [] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries))
                    .Distinct()
                    .ToList();

            if (messages.Any())
                Message = string.Join(Environment.NewLine, messages);
        }

        /// <summary>
        /// Constructs a new validation result from the specified dictionary of child validation results.
        /// </summary>
        /// <param name="childValidations">The child validation results.</param>
        public ValidationResult(Dictionary<string, ValidationResult> childValidations)
        {
            if (childValidations == null || !childValidations.Any())
                throw new ArgumentNullException(nameof(childValidations));

            _childValidations = childValidations;

            Status = childValidations.Max(validation => validation.Value.Status);

            // Combine the distinct logging messages, newline-seperated.
            var messages =
                childValidations.Values
                    .Where(value => !string.IsNullOrWhiteSpace(value.Message))
                    .SelectMany(value => value.Message.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                    .Distinct()
                    .ToList();

            if (messages.Any())
                Message = string.Join(Environment.NewLine, messages);
        }

        /// <summary>
        /// A successful validation result.
        /// </summary>
        public static ValidationResult Success
        {
            get { return new ValidationResult(); }
        }

        /// <summary>
        /// The validation rule.
        /// </summary>
        public ValidationRule? Rule { get; }

        /// <summary>
        /// The source of any alarms created from this validation.
        /// </summary>
        public AlarmSource Source { get; }

        /// <summary>
        /// The validation status.
        /// </summary>
        public ValidationStatus Status { get; }

        /// <summary>
        /// The validation message.
        /// </summary>
        public string Message { get; }
        
        public int Count
        {
            get { return _childValidations != null ? _childValidations.Count : 0; }
        }

        public IEnumerable<string> Keys
        {
            get { return _childValidations != null ? _childValidations.Keys : EmptyStringArray; }
        }

        public IEnumerable<ValidationResult> Values
        {
            get { return _childValidations != null ? _childValidations.Values : EmptyValidationResultArray; }
        }

        public ValidationResult this[string key]
        {
            get
            {
                if (key == null)
                    throw new ArgumentNullException(nameof(key));

                ValidationResult result;
                return _childValidations != null && _childValidations.TryGetValue(key, out result)
                    ? result
                    : new ValidationResult();
            }
        }

        public bool ContainsKey(string key)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            return _childValidations != null
                ? _childValidations.ContainsKey(key)
                : false;
        }

        public bool TryGetValue(string key, out ValidationResult value)
        {
            if (key == null)
                throw new ArgumentNullException(nameof(key));

            if (_childValidations != null)
                return _childValidations.TryGetValue(key, out value);

            value = null;
            return false;
        }

        /// <summary>
        /// Return an enumerator that iterates through the child validations.
        /// </summary>
        /// <returns>An enumerator that iterates through the child validations.</returns>
        public IEnumerator<KeyValuePair<string, ValidationResult>> GetEnumerator()
        {
            return _childValidations != null
                ? _childValidations.GetEnumerator()
                : EmptyResultsDictionary.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

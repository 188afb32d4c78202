using System;
using System.Runtime.Serialization;
using Diagnostics.Sdk.Validation;

namespace Diagnostics.Sdk.Alarms
{
    [DataContract]
    public sealed class Alarm
        : IEquatable<Alarm>
    {
        private Alarm()
        {
        }

        /// <summary>
        /// Constructs a new alarm.
        /// </summary>
        /// <param name="validationRule">The validation rule that generated the alarm.</param>
        /// <param name="validationStatus">The validation status.</param>
        /// <param name="message">The validation message.</param>
        /// <param name="source">The source of the alarm.</param>
        /// <param name="fieldName">The name of the field which caused the alarm.</param>
        public Alarm(ValidationRule validationRule, ValidationStatus validationStatus, string message, AlarmSource source, string fieldName)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));

            if (string.IsNullOrEmpty(fieldName))
                throw new ArgumentNullException(nameof(fieldName));

            ValidationRule = validationRule;
            ValidationStatus = validationStatus;
            ValidationMessage = message;
            Source = source;
            FieldName = fieldName;
        }

        /// <summary>
        /// Constructs a new alarm from a validation result.
        /// </summary>
        /// <param name="validationRule">The validation rule that generated the alarm.</param>
        /// <param name="result">The validation result.</param>
        /// <param name="source">The source of the alarm.</param>
        /// <param name="fieldName">The name of the field which caused the alarm.</param>
        public Alarm(ValidationRule validationRule, ValidationResult result, AlarmSource source, string fieldName)
        {
            if (result == null)
                throw new ArgumentNullException(nameof(result));

            if (source == null)
                throw new ArgumentNullException(nameof(source));

            if (string.IsNullOrEmpty(fieldName))
                throw new ArgumentNullException(nameof(fieldName));

            ValidationRule = validationRule;
            ValidationStatus = result.Status;
            ValidationMessage = result.Message;
            Source = source;
            FieldName = fieldName;
        }

        [DataMember]
        public ValidationRule ValidationRule { get; private set; }
        
        [DataMember]
        public ValidationStatus ValidationStatus { get; private set; }

        [DataMember]
        public string ValidationMessage { get; private set; }

        [DataMember]
        public AlarmSource Source { get; private set; }

        [DataMember]
        public string FieldName { get; private set; }

        public override string ToString()
        {
            return ValidationMessage != null
                ? $"{FieldName} {ValidationStatus} ({ValidationRule}): {ValidationMessage}"
                : $"{FieldName} {ValidationStatus} ({ValidationRule})";
        }

        #region Equality members

        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                int hash = (int)2166136261;
                hash = (hash * 16777619) ^ ValidationRule.GetHashCode();
                hash = (hash * 16777619) ^ ValidationStatus.GetHashCode();
                hash = (hash * 16777619) ^ (ValidationMessage?.GetHashCode() ?? 0);
                hash = (hash * 16777619) ^ Source.GetHashCode();
                hash = (hash * 16777619) ^ FieldName.GetHashCode();
                return hash;
            }
        }

        public override bool Equals(object obj)
        {
            var alarm = obj as Alarm;
            return alarm != null && Equals(alarm);
        }

        public bool Equals(Alarm alarm)
        {
            if (alarm == null)
                return false;

            return ValidationRule == alarm.ValidationRule &&
                   ValidationStatus == alarm.ValidationStatus &&
                   ValidationMessage == alarm.ValidationMessage &&
                   Source.Equals(alarm.Source) &&
                   FieldName == alarm.FieldName;
        }

        #endregion
    }
}

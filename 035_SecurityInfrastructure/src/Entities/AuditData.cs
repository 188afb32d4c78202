using System;
using System.Runtime.Serialization;
using Core.Utility;

namespace SecurityInfrastructure.Entities
{
    /// <summary>
    /// Contains audit information for securuty
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    public class AuditData
    {
        private static readonly string InvalidOperationExceptionMessage = "The last edited date cannot be null or earlier than the previous last edited date.\nCurrent value: {0}\nPassed Value: {1}";

        /// <summary>
        /// Initialises a new instance of the <see cref="AuditData"/> class.
        /// </summary>
        /// <param name="createdBy">The user that created the object.</param>
        /// <param name="utcCreatedOn">The time of creation.</param>
        public AuditData(SecurityAuditUser createdBy, DateTimeOffset utcCreatedOn)
        {
            ValueGuard.ThrowIfNull(createdBy, nameof(createdBy));
            if (utcCreatedOn == default(DateTimeOffset))
            {
                throw new ArgumentException(nameof(utcCreatedOn));
            }

            CreatedBy = createdBy;
            UtcCreatedOn = utcCreatedOn;
        }

        /// <summary>
        /// Gets the user that created the object.
        /// </summary>
        [DataMember]
        public SecurityAuditUser CreatedBy { get; private set; }

        /// <summary>
        /// Gets the time that the object was created.
        /// </summary>
        [DataMember]
        public DateTimeOffset UtcCreatedOn { get; private set; }

        /// <summary>
        /// Gets the user that last edited the object.
        /// </summary>
        [DataMember]
        public SecurityAuditUser LastEditedBy { get; private set; }

        /// <summary>
        /// Gets the time that the object was last edited.
        /// </summary>
        [DataMember]
        public DateTimeOffset? UtcLastEditedOn { get; private set; }

        /// <summary>
        /// Sets the last edited date.
        /// </summary>
        /// <param name="lastEditedDate">The time that the object was last edited.</param>
        public void SetLastEditedDate(DateTimeOffset lastEditedDate)
        {
            if (lastEditedDate < UtcLastEditedOn || lastEditedDate < UtcCreatedOn)
            {
                throw new InvalidOperationException(string.Format(InvalidOperationExceptionMessage, UtcLastEditedOn, lastEditedDate));
            }

            UtcLastEditedOn = lastEditedDate;
        }

        /// <summary>
        /// Sets the last editor.
        /// </summary>
        /// <param name="editor">The user that is last editing the object.</param>
        public void SetLastEditor(SecurityAuditUser editor)
        {
            ValueGuard.ThrowIfNull(editor, nameof(editor));
            LastEditedBy = editor;
        }
    }
}

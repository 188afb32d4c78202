namespace Security.Data.Entities
{
    #region Using Directives

    using System;

    #endregion Using Directives

    /// <summary>
    /// An audit trail is a record whereby the user, data and time of the last operation is recorded.
    /// </summary>
    public class AuditDataEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AuditDataEntity"/> class.
        /// </summary>
        /// <param name="createdBy">The user creating the row.</param>
        /// <param name="utcCreatedOn">The time stamp in Utc format.</param>
        public AuditDataEntity(SecurityUserEntity createdBy, DateTimeOffset utcCreatedOn):this()
        {
            CreatedBy = createdBy;
            UtcCreatedOn = utcCreatedOn.ToUniversalTime().ToString();
        }

        /// <summary>
        /// Used by NHibernate. Initializes a new instance of the <see cref="AuditDataEntity"/> class.
        /// </summary>
        protected AuditDataEntity()
        {
        }

        /// <summary>
        /// User responsible for creating this row.
        /// </summary>
        public virtual SecurityUserEntity CreatedBy { get; }

        /// <summary>
        /// Universal Time Code of creation.
        /// </summary>
        public virtual string UtcCreatedOn { get; }

        /// <summary>
        /// Id of the last user doing an operation.
        /// </summary>
        public virtual SecurityUserEntity LastEditedBy { get; set; }

        /// <summary>
        /// The Utc time for the last operation.
        /// </summary>
        /// <remarks>Utc is used in order to reduce the complexity. All clients will receive the same data,
        /// independent of which timezone they are located in. The client shall excplicitly do this conversion.
        /// </remarks>
        public virtual string UtcLastEditedOn { get; set; }
    }
}

namespace Client.WallController.Annotations
{
    using System;

    /// <summary>
    /// The assertion condition type.
    /// </summary>
    public enum AssertionConditionType
    {
        IS_TRUE = 0, // condition is true

        IS_FALSE, // condition is false

        IS_NULL, // condition is null

        IS_NOT_NULL // condition is not null
    }

    /// <summary>
    /// The collection access type.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Read.
        /// </summary>
        Read = 1 << 0,

        /// <summary>
        /// Modify existing content.
        /// </summary>
        ModifyExistingContent = 1 << 1,

        /// <summary>
        /// Updated content.
        /// </summary>
        UpdatedContent = ModifyExistingContent | (1 << 2)
    }

    /// <summary>
    /// The implicit use kind flags.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// The default.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        /// <summary>
        /// Access.
        /// </summary>
        Access = 1,

        /// <summary>
        /// Assign.
        /// </summary>
        Assign = 1 << 1,

        /// <summary>
        /// Instantiated with fixed constructor signature.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 1 << 2,

        /// <summary>
        /// Instantiated no fixed constructor signature.
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 1 << 3,
    }

    /// <summary>
    /// The implicit use target flags.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        /// <summary>
        /// The default.
        /// </summary>
        Default = Itself,

        /// <summary>
        /// Itself.
        /// </summary>
        Itself = 1,

        /// <summary>
        /// Members.
        /// </summary>
        Members = 1 << 1,

        /// <summary>
        /// With members.
        /// </summary>
        WithMembers = Itself | Members
    }
}

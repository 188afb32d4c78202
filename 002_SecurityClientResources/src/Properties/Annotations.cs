using System;


namespace Security.Client.Resources.Properties
{
    /// <summary>
    ///   Indicates how method, constructor invocation or property access
    ///   over collection type affects the contents of the collection.
    /// </summary>
    [Flags]
    public enum CollectionAccessType
    {
        /// <summary>Method does not use or modify content of the collection.</summary>
        None = 0,

        /// <summary>Method only reads content of the collection but does not modify it.</summary>
        Read = 1,

        /// <summary>Method can change content of the collection but does not add new elements.</summary>
        ModifyExistingContent = 2,

        /// <summary>Method can add new elements to the collection.</summary>
        UpdatedContent = ModifyExistingContent | 4
    }  

    public enum AssertionConditionType
    {
        /// <summary>
        ///   Indicates that the marked parameter should be evaluated to true.
        /// </summary>
        IS_TRUE = 0,
        /// <summary>
        ///   Indicates that the marked parameter should be evaluated to false.
        /// </summary>
        IS_FALSE = 1,
        /// <summary>
        ///   Indicates that the marked parameter should be evaluated to null value.
        /// </summary>
        IS_NULL = 2,
        /// <summary>
        ///   Indicates that the marked parameter should be evaluated to not null value.
        /// </summary>
        IS_NOT_NULL = 3
    }

    /// <summary>
    /// Specify the details of implicitly used symbol.
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        
        Access = 1,
        
        Assign = 2,

        /// <summary>Indicates implicit instantiation of a type.</summary>
        InstantiatedWithFixedConstructorSignature = 4,
        
        InstantiatedNoFixedConstructorSignature = 8
    }

    /// <summary>
    /// Specify what is considered to be used implicitly.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,

        Itself = 1,

        /// <summary> Members of entity marked with attribute are considered used.</summary>
        Members = 2,

        /// <summary> Entity marked with attribute and all its members considered used.</summary>
        WithMembers = Itself | Members
    }
}

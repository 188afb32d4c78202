// ReSharper disable RedundantNameQualifier
// ReSharper disable InconsistentNaming
namespace Client.Controls.Properties
{
  using System;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// Specifies assertion type. If the assertion method argument satisfies the condition,
  /// then the execution continues. Otherwise, execution is assumed to be halted
  /// </summary>
  [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames")]
  public enum AssertionConditionType
  {
    /// <summary>
    /// Marked parameter should be evaluated to true
    /// </summary>
    IS_TRUE = 0,

    /// <summary>
    /// Marked parameter should be evaluated to false
    /// </summary>
    IS_FALSE = 1,

    /// <summary>
    /// Marked parameter should be evaluated to null value
    /// </summary>
    IS_NULL = 2,

    /// <summary>
    /// Marked parameter should be evaluated to not null value
    /// </summary>
    IS_NOT_NULL = 3,
  }

  /// <summary>
  /// Specify the details of implicitly used symbol
  /// </summary>
  [Flags]
  public enum ImplicitUseKindFlags
  {
    /// <summary>
    /// Default is Access (1), Assign (2) and InstantiatedWithFixedConstructorSignature (4)
    /// combined, giving 7. C# lets an enum member refer to members declared after it, so the order
    /// of declaration does not affect the value.
    /// </summary>
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
    /// <summary>Only entity marked with attribute considered used </summary>
    Access = 1,
    /// <summary>Indicates implicit assignment to a member </summary>
    Assign = 2,
    /// <summary>Indicates implicit instantiation of a type with fixed constructor signature (i.e. attribute constructors) </summary>
    InstantiatedWithFixedConstructorSignature = 4,
    /// <summary>Indicates implicit instantiation of a type </summary>
    InstantiatedNoFixedConstructorSignature = 8,
  }

  /// <summary>
  /// Specify what is considered used implicitly - type/method or its members
  /// </summary>
  [Flags]
  public enum ImplicitUseTargetFlags
  {
    /// <summary>
    /// Default equals Itself, value 1, so without an explicit choice only the symbol itself is
    /// covered. WithMembers combines 1 and 2 to give 3.
    /// </summary>
    Default = Itself,
    Itself = 1,
    /// <summary>Include all members </summary>
    Members = 2,
    /// <summary>Include all members and itself</summary>
    WithMembers = Itself | Members
  }

  /// <summary>
  /// Specify how the method uses annotated collection
  /// </summary>
  [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames")]
  [Flags]
  public enum CollectionAccessType
  {
    /// <summary>
    /// None is 0 and sets no bits. Enum.HasFlag(None) returns true for any value, so a "no access"
    /// check must compare for equality instead. UpdatedContent is 6 and includes the
    /// ModifyExistingContent bit.
    /// </summary>
    None = 0,
    /// <summary>Indicates that the method allows enumeration of annotated collection </summary>
    Read = 1,
    /// <summary>
    /// Indicates that the method can modify input collection (such as add) but does not touch the original input collection itself
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
    ModifyExistingContent = 2,
    /// <summary>
    /// Indicates that the method can modify/delete members of annotated collection and/or can enumerate 
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "int")]
    UpdatedContent = 4 | ModifyExistingContent
  }
}
// ReSharper restore InconsistentNaming
// ReSharper restore RedundantNameQualifier

/*
 * Enums for assertion conditions, collection access and implicit-use markers; the Flags enums are
 * combinable bit sets.
 */
using System;

namespace SQX.Annotations
{
  public enum AssertionConditionType
  {
    IS_TRUE,
    IS_FALSE,
    IS_NULL,
    IS_NOT_NULL,
  }
}

namespace SQX.Annotations
{
  [Flags]
  public enum CollectionAccessType
  {
    None = 0,
    Read = 1,
    ModifyExistingContent = 2,
    /// <summary>
    /// Value 6 holds the ModifyExistingContent bit plus the 4 bit.
    /// </summary>
    UpdatedContent = 6,
  }
}

namespace SQX.Annotations
{
  [Flags]
  public enum ImplicitUseKindFlags
  {
    /// <summary>
    /// 7 combines Access, Assign and InstantiatedWithFixedConstructorSignature.
    /// </summary>
    Default = 7,
    Access = 1,
    Assign = 2,
    InstantiatedWithFixedConstructorSignature = 4,
    InstantiatedNoFixedConstructorSignature = 8,
  }
}

namespace SQX.Annotations
{
  [Flags]
  public enum ImplicitUseTargetFlags
  {
    Default = 1,
    Itself = Default,
    Members = 2,
    WithMembers = Members | Itself,
  }
}

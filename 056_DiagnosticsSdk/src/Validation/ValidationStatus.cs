/*
 * Three outcome levels with fixed values; Success is 0, the type's default.
 */
using System.Runtime.Serialization;

namespace Diagnostics.Sdk.Validation
{
    [DataContract]
    public enum ValidationStatus
    {
        [EnumMember] Success = 0,
        [EnumMember] Warning = 1,
        [EnumMember] Error = 2,
    }
}

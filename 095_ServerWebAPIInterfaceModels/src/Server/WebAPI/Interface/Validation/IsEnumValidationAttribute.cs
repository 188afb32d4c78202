using System;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Validation
{
    /// <summary>
    /// Validates that the member holds one of the values of the given enum, by value or by name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public class IsEnumValidationAttribute : ValidationAttribute
    {
        public IsEnumValidationAttribute(Type enumType)
        {
            EnumType = enumType;
        }

        public Type EnumType { get; }

        public override bool IsValid(object value)
        {
            return new EnumDataTypeAttribute(EnumType).IsValid(value);
        }
    }
}

using System;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Validation
{
    /// <summary>
    /// Validates that the member has a value: null fails, an empty string passes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public class IsNotNullAttribute : RequiredAttribute
    {
        public IsNotNullAttribute()
        {
            AllowEmptyStrings = true;
        }
    }
}

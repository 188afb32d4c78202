using System;
using System.ComponentModel.DataAnnotations;

namespace Server.WebAPI.Interface.Validation
{
    /// <summary>
    /// Validates that the member is a number greater than or equal to the given minimum.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
    public class IsGreaterThanOrEqualToAttribute : RangeAttribute
    {
        public IsGreaterThanOrEqualToAttribute(int minimum)
            : base(minimum, int.MaxValue)
        {
        }
    }
}

/*
 * Validation attribute that passes only an IList holding at least the given number of elements.
 */
using System.Collections;
using System.ComponentModel.DataAnnotations;
namespace Core.Utility.Attributes
{
	public class MinimumElementsAttribute : ValidationAttribute
	{
		private readonly int minElements;
		public MinimumElementsAttribute(int minElements)
		{
			this.minElements = minElements;
			ErrorMessage = string.Format("At least {0} elements are required", minElements);
		}
		protected override ValidationResult IsValid(object value, ValidationContext validationContext)
		{
			// A null or non-IList value gives a null count, which fails. For example, a minimum of
			// 2 and a single item yields "Items requires at least 2 elements" when the display
			// name is Items.
			if ((value as IList)?.Count >= minElements)
			{
				return ValidationResult.Success;
			}
			return new ValidationResult(string.Format("{0} requires at least {1} element", validationContext.DisplayName, minElements) + (minElements > 1 ? "s" : string.Empty));
		}
	}
}

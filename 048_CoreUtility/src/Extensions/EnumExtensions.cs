/*
 * Returns an enum value's DescriptionAttribute text, or its plain name when the value has none.
 */
namespace Core.Utility.Extensions
{
    using System;
    using System.ComponentModel;
    using System.Reflection;

    public static class EnumExtensions
    {
        public static string GetDescription(this Enum element)
        {
            // Looks up a member named by ToString. A combined flags value such as "A, B", or an
            // undefined number such as "5", matches no member, so the ToString text is returned.
            var memInfo = element.GetType().GetMember(element.ToString());
            if (memInfo.Length > 0)
            {
                var fieldAttributes = memInfo[0].GetCustomAttributes(typeof(DescriptionAttribute), false);
                if (fieldAttributes.Length > 0)
                {
                    return ((DescriptionAttribute)fieldAttributes[0]).Description;
                }
            }
            return element.ToString();
        }
    }
}

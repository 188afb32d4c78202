/*
 * Maps SourceDefinitionType and NewSourceType values to provider names by reading the
 * ProviderNameAttribute on the matching enum field, and falls back to the value's own name. Both
 * methods use identical logic.
 */
using Server.WebAPI.Interface.Attributes;
using Server.WebAPI.Interface.Models.Enums;
using System.Linq;

namespace Server.WebAPI.Interface.Extensions
{
    public static class ProviderNameAttributeExtensions
    {
        public static string GetProviderName(this SourceDefinitionType element)
        {
            // GetMember looks up the enum field by the value's name. A value with no named member,
            // such as a cast integer 99, yields an empty array, so the method falls back to
            // ToString, which returns "99".
            var member = element.GetType().GetMember(element.ToString());

            if (member.Any())
            {
                var attributes = member[0].GetCustomAttributes(typeof(ProviderNameAttribute), false);

                if (attributes.Any())
                {
                    // Only the first attribute is read; AttributeUsage forbids repeats by default.
                    return ((ProviderNameAttribute)attributes[0]).ProviderName;
                }
            }

            // Without the attribute, the member name itself serves as the provider name.
            return element.ToString();
        }

        public static string GetProviderName(this NewSourceType element)
        {
            var member = element.GetType().GetMember(element.ToString());

            if (member.Any())
            {
                var attributes = member[0].GetCustomAttributes(typeof(ProviderNameAttribute), false);

                if (attributes.Any())
                {
                    return ((ProviderNameAttribute)attributes[0]).ProviderName;
                }
            }

            return element.ToString();
        }
    }
}

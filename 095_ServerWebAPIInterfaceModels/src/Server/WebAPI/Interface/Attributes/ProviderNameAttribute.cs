/*
 * Attaches a provider name string to an enum field, where the GetProviderName extension methods
 * read it back through reflection.
 */
using System;

namespace Server.WebAPI.Interface.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ProviderNameAttribute : Attribute
    {
        public ProviderNameAttribute(string providerName)
        {
            ProviderName = providerName;
        }

        public string ProviderName { get; }
    }
}

/*
 * Wraps one directory search result, reading single property values as strings and exposing the
 * object's GUID. The GUID is computed once in the constructor from the objectguid bytes.
 */
using System;
using System.DirectoryServices;
using System.Text;
using Core.Utility;

namespace Security.Service.Ldap
{
    public class LdapEntry : IDirectoryEntry
    {
        private readonly SearchResult searchResult;

        public LdapEntry(SearchResult searchResult)
        {
            ValueGuard.ThrowIfNull(searchResult, nameof(searchResult));
            this.searchResult = searchResult;
            Guid = ConvertObjectGuidTostring();
        }

        public string Guid { get; }

        public string GetPropertyValue(string propertyName)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(propertyName, nameof(propertyName));
            ResultPropertyCollection properties = searchResult.Properties;
            // A missing or empty property yields an empty string, and only the first of several
            // values is returned.
            if (properties.Count == 0 || properties[propertyName].Count == 0)
            {
                return string.Empty;
            }
            return properties[propertyName][0].ToString();
        }

        private string ConvertObjectGuidTostring()
        {
            byte[] data = searchResult.Properties["objectguid"][0] as byte[];
            var buffer = new StringBuilder();
            // Each byte becomes a backslash plus two uppercase hex digits; for example, bytes 0x0A
            // and 0xFF give \0A\FF, the byte-escape form an LDAP filter accepts for binary values.
            foreach (byte bit in data)
            {
                buffer.Append("\\" + bit.ToString("X2"));
            }
            return buffer.ToString();
        }
    }
}

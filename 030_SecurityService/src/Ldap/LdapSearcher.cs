/*
 * Runs LDAP searches through System.DirectoryServices, either listing every user object or finding
 * one by principal name or objectGUID. The constructor reads filters, page size and optional bind
 * credentials from configuration, with defaults when settings are absent. Configure must run
 * before FindAll, because it sets the search root, the loaded properties and the object filter
 * that FindAll uses. The single-user lookups use their own filters but still read the root and
 * property list set there. Each search opens and disposes its own DirectoryEntry and
 * DirectorySearcher, and values inserted into filters are escaped first.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Text;
using Core.Utility;
using Core.Utility.Interfaces;
using Diagnostics.Logging;

namespace Security.Service.Ldap
{
    public class LdapSearcher : IDirectorySearcher
    {
        /// <summary>
        /// Properties requested from the server. The list is guarded by a lock on itself and kept
        /// free of duplicates, so repeated Configure calls add nothing.
        /// </summary>
        private readonly List<string> includedProperties = new List<string>();

        private readonly string username;

        private readonly string password;

        private readonly string upnFilter;

        private readonly string guidFilter;

        private string rootUri;

        private string userPersonfilter;

        private string filter;

        private int pageSize;

        public LdapSearcher(IConfig config)
        {
            ValueGuard.ThrowIfNull(config, nameof(config));
            username = config.GetSetting<string>("username", string.Empty);
            password = config.GetSetting<string>("password", string.Empty);
            userPersonfilter = config.GetSetting("LDAPFilter", "(&(objectClass=user)(objectCategory=person))");
            // The UPN and GUID filters are format strings whose {0} placeholder receives the
            // escaped search value.
            upnFilter = config.GetSetting("LDAPUpnFilter", "(&(objectClass=user)(userPrincipalName={0}))");
            guidFilter = config.GetSetting("LDAPObjectGuidFilter", "(&(objectClass=user)(objectguid={0}))");
            // A non-zero page size makes the server return results in pages, so a search can
            // return more entries than one unpaged reply allows.
            pageSize = config.GetSetting("LDAPPageSize", 1000);
        }

        public void Configure(string ldapRoot)
        {
            SetSearchRoot(ldapRoot);
            IncludeProperty("displayname");
            IncludeProperty("mail");
            IncludeProperty("userPrincipalName");
            IncludeProperty("objectguid");
            SetObjectFilter(userPersonfilter);

            NativeDiagnostics.Log($"LDAPFilter:{userPersonfilter}");
            NativeDiagnostics.Log($"LDAPUpnFilter:{upnFilter}");
            NativeDiagnostics.Log($"LDAPObjectGuidFilter:{guidFilter}");
            NativeDiagnostics.Log($"LDAPPageSize:{pageSize}");

        }

        public void SetSearchRoot(string rootUri)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(rootUri, nameof(rootUri));
            this.rootUri = rootUri;
        }

        public void IncludeProperty(string propertyName)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(propertyName, nameof(propertyName));
            lock (includedProperties)
            {
                if (!includedProperties.Contains(propertyName))
                {
                    includedProperties.Add(propertyName);
                }
            }
        }

        public void SetObjectFilter(string objectFilter)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(objectFilter, nameof(objectFilter));
            filter = objectFilter;
        }

        public IEnumerable<IDirectoryEntry> FindAll()
        {
            using (var root = GetSearchRootDirectoryEntry())
            using (var searcher = new DirectorySearcher(root))
			{
				searcher.PageSize = pageSize;
				// If nothing was included, PropertiesToLoad stays empty and the search loads every
				// property.
				searcher.PropertiesToLoad.AddRange(includedProperties.ToArray());
                searcher.Filter = filter;
                using (SearchResultCollection results = searcher.FindAll())
                {
                    NativeDiagnostics.Log($"LdapSearcher::FindAll:{results.Count} results returned");
                    // Entries are built inside the using block, before the SearchResultCollection
                    // is disposed.
                    var entries = new List<IDirectoryEntry>();
                    foreach (SearchResult searchResult in results)
                    {
                        entries.Add(new LdapEntry(searchResult));
                    }
                    return entries;
                }
            }
        }

        public Maybe<IDirectoryEntry> GetUserByUpn(string userPrincipalName)
        {
            using (var root = GetSearchRootDirectoryEntry())
            using (var searcher = new DirectorySearcher(root))
            {
                searcher.PageSize = pageSize;
                searcher.PropertiesToLoad.AddRange(includedProperties.ToArray());
                // The principal name is escaped before formatting; for example, a*b becomes a\2ab,
                // so the asterisk matches literally rather than as a wildcard.
                searcher.Filter = string.Format(upnFilter, EscapeFilterValue(userPrincipalName));
                // FindOne returns null when nothing matches, and that becomes an empty Maybe.
                SearchResult result = searcher.FindOne();
                NativeDiagnostics.Log($"LdapSearcher::FiGetUserByUpnndAll: UserPrinciple:" + userPrincipalName);
                if (result == null)
                {
                    return new Maybe<IDirectoryEntry>();
                }
                return new Maybe<IDirectoryEntry>(new LdapEntry(result));
            }
        }

        public Maybe<IDirectoryEntry> FindByGuid(string userGuid)
        {
            using (DirectoryEntry searchRoot = GetSearchRootDirectoryEntry())
            using (var searcher = new DirectorySearcher(searchRoot))
            {
                searcher.PageSize = pageSize;
                searcher.PropertiesToLoad.AddRange(includedProperties.ToArray());
                // Backslashes pass through unescaped, so a GUID in LdapEntry.Guid form goes into
                // the filter as byte escapes.
                searcher.Filter = string.Format(guidFilter, EscapeGuidFilterValue(userGuid));
                SearchResult result = searcher.FindOne();

                if (result == null)
                {
                    return new Maybe<IDirectoryEntry>();
                }

                NativeDiagnostics.Log($"LdapSearcher::userGuid: userGuid:" + userGuid);
                return new Maybe<IDirectoryEntry>(new LdapEntry(result));
            }
        }

        private DirectoryEntry GetSearchRootDirectoryEntry()
        {
            // Credentials are used only when both username and password are non-empty; otherwise
            // the bind runs under the process's own security context.
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                if (!string.IsNullOrEmpty(rootUri) && !rootUri.Contains("RootDSE"))
                {
                    NativeDiagnostics.Log($"LdapSearcher::GetSearchRootDirectoryEntry: rootUri:" + rootUri);
                    return new DirectoryEntry(rootUri);
                }

                NativeDiagnostics.Log($"LdapSearcher::GetSearchRootDirectoryEntry: Open Query");
                return new DirectoryEntry();
            }

            NativeDiagnostics.Log($"LdapSearcher::GetSearchRootDirectoryEntry: rootUri:" + rootUri +  ", UserName:"+ username);
            // With credentials, the configured root is used as given, even when it names RootDSE.
            return new DirectoryEntry(rootUri, username, password);
        }

        private static string EscapeGuidFilterValue(string value)
        {
            // Null and empty values are returned unchanged; string.Format then inserts an empty
            // string for null.
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            // Backslashes are kept as they are: the GUID value is already written as byte escapes.
            var escaped = new StringBuilder();
            // Asterisk, parentheses and NUL become the hex escapes \2a, \28, \29 and \00; for
            // example, (x*) becomes \28x\2a\29.
            foreach (char character in value)
            {
                switch (character)
                {
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(character);
                        break;
                }
            }
            return escaped.ToString();
        }

        private static string EscapeFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var escaped = new StringBuilder();
            foreach (char character in value)
            {
                switch (character)
                {
                    case '\\':
                        escaped.Append("\\5c");
                        break;
                    case '*':
                        escaped.Append("\\2a");
                        break;
                    case '(':
                        escaped.Append("\\28");
                        break;
                    case ')':
                        escaped.Append("\\29");
                        break;
                    case '\0':
                        escaped.Append("\\00");
                        break;
                    default:
                        escaped.Append(character);
                        break;
                }
            }
            return escaped.ToString();
        }
    }
}

/*
 * Wraps a directory searcher whose setters set the LDAP root, search root, loaded properties and
 * object filter. FindAll then runs the search, or one entry is fetched by GUID or UPN.
 */
using System.Collections.Generic;
using Core.Utility;

namespace Security.Service.Ldap
{
    /// <summary>
    ///     Interface to <see cref="System.DirectoryServices.DirectorySearcher" />
    /// </summary>
    public interface IDirectorySearcher
    {
        void Configure(string ldapRoot);

        void SetSearchRoot(string rootUri);

        void IncludeProperty(string propertyName);

        void SetObjectFilter(string objectFilter);

        IEnumerable<IDirectoryEntry> FindAll();

        /// <summary>
        /// Maybe lets a missing entry be returned without using null.
        /// </summary>
        Maybe<IDirectoryEntry> FindByGuid(string userGuid);

        Maybe<IDirectoryEntry> GetUserByUpn(string userPrincipalName);
    }
}

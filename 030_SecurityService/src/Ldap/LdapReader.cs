/*
 * Turns directory search results into LdapUser values through an IDirectorySearcher: all users, or
 * one user found by principal name or by GUID. Every path goes through CreateLdapUserFrom, which
 * drops entries that lack a display name or a principal name, so lookups report a hit only for
 * usable users. Listing all users first configures the searcher with the LDAPRoot setting. That
 * call also sets the property list and object filter the searcher uses.
 */
namespace Security.Service.Ldap
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Core.Utility;
    using Core.Utility.Interfaces;
    using SecurityInfrastructure.Models;

    public class LdapReader : ILdapReader
    {
        private readonly IDirectorySearcher directorySearcher;

        private readonly IConfig config;

        public LdapReader(IDirectorySearcher directorySearcher, IConfig config)
        {
            ValueGuard.ThrowIfNull(directorySearcher, nameof(directorySearcher));
            ValueGuard.ThrowIfNull(config, nameof(config));
            this.directorySearcher = directorySearcher;
            this.config = config;
        }

        public async Task<IEnumerable<LdapUser>> GetAllUsersAsync()
        {
            // Moves the blocking directory search to a thread-pool task so the caller's thread is
            // not held.
            return await Task.Run(() => GetSearchResults());
        }

        public Maybe<LdapUser> GetUserByUpn(string userPrincipalName)
        {
            Maybe<IDirectoryEntry> result = directorySearcher.GetUserByUpn(userPrincipalName);
            if (!result.HasValue)
            {
                return new Maybe<LdapUser>();
            }
            // A found entry can still come back empty if it lacks a display name or principal
            // name.
            return CreateLdapUserFrom(result.Value);
        }

        public Maybe<LdapUser> FindUserByGuid(string userGuid)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(userGuid, nameof(userGuid));
            Maybe<IDirectoryEntry> result = directorySearcher.FindByGuid(userGuid);
            if (!result.HasValue)
            {
                return new Maybe<LdapUser>();
            }
            return CreateLdapUserFrom(result.Value);
        }

        public Task<Maybe<LdapUser>> FindUserByGuidAsync(string userGuid)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(userGuid, nameof(userGuid));
            // Runs the same lookup as FindUserByGuid on a task. The argument check happens before
            // the task starts, so a blank GUID throws synchronously rather than through the task.
            return Task.Factory.StartNew<Maybe<LdapUser>>(() =>
            {
                Maybe<IDirectoryEntry> result = directorySearcher.FindByGuid(userGuid);
                if (!result.HasValue)
                {
                    return new Maybe<LdapUser>();
                }
                return CreateLdapUserFrom(result.Value);
            });
        }

        private IEnumerable<LdapUser> GetSearchResults()
        {
            var users = new List<LdapUser>();
            string ldapRoot = config.GetSetting<string>("LDAPRoot", "LDAP://RootDSE");
            directorySearcher.Configure(ldapRoot);
            foreach (IDirectoryEntry entry in directorySearcher.FindAll())
            {
                Maybe<LdapUser> ldapUser = CreateLdapUserFrom(entry);
                if (ldapUser.HasValue)
                {
                    users.Add(ldapUser.Value);
                }
            }
            return users;
        }

        private Maybe<LdapUser> CreateLdapUserFrom(IDirectoryEntry directoryEntry)
        {
            string displayName = directoryEntry.GetPropertyValue("displayname");
            string emailAddress = directoryEntry.GetPropertyValue("mail");
            string upn = directoryEntry.GetPropertyValue("userPrincipalName");

            // The e-mail address may be empty; the GUID comes from the entry's already converted
            // objectguid.
            if (string.IsNullOrWhiteSpace(displayName) || string.IsNullOrWhiteSpace(upn))
            {
                return new Maybe<LdapUser>();
            }

            return new Maybe<LdapUser>(new LdapUser(displayName, emailAddress, directoryEntry.Guid, upn));
        }
    }
}

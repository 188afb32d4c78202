/*
 * Turns directory users (LdapUser) and database users (SecurityUser) into SortedListItemViewModel
 * rows that all share one selection-toggle command. The single-item methods take a name, a GUID
 * string and a numeric ID from the user and pass them to one private helper that builds the row.
 * The list methods map each input through those in input order. The grouped methods bucket users
 * by the upper-cased first letter of their name into a SortedList keyed by that letter, with each
 * bucket ordered by DisplayName. The factory holds no state, so its methods can be called in any
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Core.Utility;
using Security.Client.ViewModels.Users;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Models;

namespace Security.Client.Factories
{
    public class SortedListItemViewModelFactory : ISortedListItemViewModelFactory
    {
        /// <summary>
        /// Maps DisplayName, UserGuid and DatabaseId onto the row; toggleSelection is passed
        /// through without a null check here.
        /// </summary>
        public SortedListItemViewModel CreateFrom(LdapUser ldapUser, ICommand toggleSelection)
        {
            ValueGuard.ThrowIfNull(ldapUser, nameof(ldapUser));

            return CreateSortedListItemViewModel(ldapUser.DisplayName, ldapUser.UserGuid, ldapUser.DatabaseId, toggleSelection);
        }

        /// <summary>
        /// Works like the directory overload, except that the row label comes from Name and the ID
        /// comes from Id.
        /// </summary>
        public SortedListItemViewModel CreateFrom(SecurityUser securityUser, ICommand toggleSelection)
        {
            ValueGuard.ThrowIfNull(securityUser, nameof(securityUser));

            return CreateSortedListItemViewModel(securityUser.Name, securityUser.Guid, securityUser.Id, toggleSelection);
        }

        /// <summary>
        /// Builds a List, so the result keeps input order and any duplicates, and an empty input
        /// gives an empty list; a null element is rejected by the guard in CreateFrom.
        /// </summary>
        public IEnumerable<SortedListItemViewModel> CreateListFrom(IEnumerable<LdapUser> ldapUsers, ICommand toggleSelection)
        {
            ValueGuard.ThrowIfNull(ldapUsers, nameof(ldapUsers));

            List<SortedListItemViewModel> sortedViewModelItems = new List<SortedListItemViewModel>();
            foreach (LdapUser user in ldapUsers)
            {
                SortedListItemViewModel newSortedListItemViewModel = CreateFrom(user, toggleSelection);
                sortedViewModelItems.Add(newSortedListItemViewModel);
            }
            return sortedViewModelItems;
        }

        public IEnumerable<SortedListItemViewModel> CreateListFrom(IEnumerable<SecurityUser> dbUsers, ICommand toggleSelection)
        {
            ValueGuard.ThrowIfNull(dbUsers, nameof(dbUsers));

            List<SortedListItemViewModel> sortedViewModelItems = new List<SortedListItemViewModel>();
            foreach (SecurityUser user in dbUsers)
            {
                SortedListItemViewModel newSortedListItemViewModel = CreateFrom(user, toggleSelection);
                sortedViewModelItems.Add(newSortedListItemViewModel);
            }
            return sortedViewModelItems;
        }

        /// <summary>
        /// Every DisplayName must be non-empty, because its first character is taken with
        /// Substring(0, 1). The input is enumerated once to collect initials and then again for
        /// each initial, so it must yield the same users every time.
        /// </summary>
        public SortedList<string, IEnumerable<SortedListItemViewModel>> CreateGroupedListFrom(IEnumerable<LdapUser> ldapUsers, ICommand toggleSelection)
        {
            ValueGuard.ThrowIfNull(ldapUsers, nameof(ldapUsers));

            SortedList<string, IEnumerable<SortedListItemViewModel>> groupedUsers =
                new SortedList<string, IEnumerable<SortedListItemViewModel>>();

            // Example: the names "anna", "Bob" and "Alice" give the initials "A", "B" and "A",
            // which Distinct and OrderBy reduce to "A" and then "B".
            foreach (string initial in ldapUsers
                                       .Cast<LdapUser>()
                                       .Select(user => user.DisplayName.Substring(0, 1).ToUpperInvariant()).ToList()
                                       .Distinct()
                                       .OrderBy(initial => initial))
            {
                // Matching is ordinal and ignores case, so "anna" and "Alice" both land under the
                // key "A" even though the key itself was upper-cased separately.
                List<LdapUser> usersWithSameInitial = ldapUsers.Cast<LdapUser>()
                                                               .Where(
                                                                    user =>
                                                                            user.DisplayName.StartsWith(initial,
                                                                                System.StringComparison.OrdinalIgnoreCase)).ToList();

                // OrderBy is deferred, so the stored value sorts the already built list again each
                // time it is enumerated.
                var sortedList = CreateListFrom(usersWithSameInitial, toggleSelection)
                    .OrderBy(user => user.DisplayName);

                // Because Distinct has already removed repeats, each key is assigned once.
                groupedUsers[initial] = sortedList;
            }

            return groupedUsers;
        }

        public SortedList<string, IEnumerable<SortedListItemViewModel>> CreateGroupedListFrom(IEnumerable<SecurityUser> dbUsers, ICommand toggleSelection)
        {
            ValueGuard.ThrowIfNull(dbUsers, nameof(dbUsers));

            SortedList<string, IEnumerable<SortedListItemViewModel>> groupedUsers =
                new SortedList<string, IEnumerable<SortedListItemViewModel>>();

            // Mirrors the directory version but uses Name, so every Name must be non-empty.
            foreach (string initial in dbUsers
                                       .Cast<SecurityUser>()
                                       .Select(user => user.Name.Substring(0, 1).ToUpperInvariant()).ToList()
                                       .Distinct()
                                       .OrderBy(initial => initial))
            {
                List<SecurityUser> usersWithSameInitial = dbUsers.Cast<SecurityUser>()
                                                                 .Where(
                                                                        user =>
                                                                                user.Name.StartsWith(initial,
                                                                                    System.StringComparison.OrdinalIgnoreCase)).ToList();


                var sortedList = CreateListFrom(usersWithSameInitial, toggleSelection)
                    .OrderBy(user => user.DisplayName);

                groupedUsers[initial] = sortedList;
            }

            return groupedUsers;
        }

        private SortedListItemViewModel CreateSortedListItemViewModel(string userName, string userGuid, int id, ICommand toggleSelection)
        {
            return new SortedListItemViewModel(userName, userGuid, id, toggleSelection);
        }
    }
}

/*
 * Turns security roles into list item view models for the UI, either as a flat list or grouped
 * under the upper-cased first letter of each role name. The grouping calls the flat conversion
 * once per letter, and every item carries the role's name and Id plus the toggle command passed
 * in.
 */
namespace Security.Client.ViewModels.Roles
{
    using Security.Client.ViewModels.Users;
    using Core.Utility;
    using SecurityInfrastructure.Entities;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;

    public class SecurityRoleToUIDataConverter : ISecurityRoleToUIDataConverter
    {
        public SortedList<string, IEnumerable<SortedListItemViewModel>> CreateGroupedListFrom(
            IEnumerable<SecurityRole> dbUsers, ICommand toggleSelection)
        {
            ValueGuard.ThrowIfNull(dbUsers, nameof(dbUsers));

            var sortedList = new SortedList<string, IEnumerable<SortedListItemViewModel>>();

            // The initial is the first character upper-cased, so an empty name makes Substring
            // throw. Each distinct initial becomes one key: roles "admin", "Auditor" and "viewer"
            // give the keys "A" and "V".
            foreach (var initial in (from user in dbUsers.Cast<SecurityRole>() select user.Name.Substring(0, 1).ToUpperInvariant()).ToList().Distinct().OrderBy(initial => initial))
            {
                // The match is an ordinal, case-insensitive StartsWith, so "admin" and "Auditor"
                // both fall under "A"; the items in each group are then ordered by display name.
                var userList = (from user in dbUsers.Cast<SecurityRole>()
                                where user.Name.StartsWith(initial, StringComparison.OrdinalIgnoreCase)
                                select user).ToList();

                var rowGrouping = this.CreateListFrom(userList, toggleSelection).OrderBy(user => user.DisplayName);
                sortedList[initial] = rowGrouping;
            }

            return sortedList;
        }

        public IEnumerable<SortedListItemViewModel> CreateListFrom(IEnumerable<SecurityRole> dbUsers, ICommand toggleSelection)
        {
            ValueGuard.ThrowIfNull(dbUsers, nameof(dbUsers));
            var items = new List<SortedListItemViewModel>();

            foreach (SecurityRole user in dbUsers)
            {
                var item = this.CreateFrom(user, toggleSelection);
                items.Add(item);
            }
            return items;
        }

        public SortedListItemViewModel CreateFrom(SecurityRole securityRole, ICommand toggleSelection)
        {
            ValueGuard.ThrowIfNull(securityRole, nameof(securityRole));

            return this.CreateSortedListItemViewModel(securityRole.Name, "GUID", securityRole.Id, toggleSelection);
        }

        private SortedListItemViewModel CreateSortedListItemViewModel(string roleName, string roleGuid, int id, ICommand toggleSelection)
        {
            return new SortedListItemViewModel(roleName, roleGuid, id,toggleSelection);
        }
    }
}

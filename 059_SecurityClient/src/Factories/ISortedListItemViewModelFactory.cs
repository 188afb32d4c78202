/*
 * Contract that turns directory (LDAP) users or stored security users into list-item view models,
 * one at a time, as flat lists, or grouped. Each overload takes the command the items use to
 * toggle their selection.
 */
using System.Collections.Generic;
using System.Windows.Input;
using SecurityInfrastructure.Entities;
using Security.Client.ViewModels.Users;
using SecurityInfrastructure.Models;

namespace Security.Client.Factories
{
    public interface ISortedListItemViewModelFactory
    {
        SortedListItemViewModel CreateFrom( LdapUser ldapUser, ICommand toggleSelection );

        SortedListItemViewModel CreateFrom( SecurityUser securityUser, ICommand toggleSelection );

        IEnumerable<SortedListItemViewModel> CreateListFrom(
            IEnumerable<LdapUser> ldapUsers, ICommand toggleSelection );

        IEnumerable<SortedListItemViewModel> CreateListFrom(
            IEnumerable<SecurityUser> dbUsers, ICommand toggleSelection );

        /// <summary>
        /// Groups are held in a SortedList keyed by string, so each key appears once and the groups
        /// come out in key order.
        /// </summary>
        SortedList<string, IEnumerable<SortedListItemViewModel>> CreateGroupedListFrom(
            IEnumerable<LdapUser> ldapUsers, ICommand toggleSelection);

        SortedList<string, IEnumerable<SortedListItemViewModel>> CreateGroupedListFrom(
            IEnumerable<SecurityUser> dbUsers, ICommand toggleSelection);
    }
}

/*
 * Converts security roles into string-keyed, sorted groups of list items for display, taking the
 * command that toggles an item's selection.
 */
namespace Security.Client.ViewModels.Roles {
    using System.Collections.Generic;
    using System.Windows.Input;
    using SecurityInfrastructure.Entities;
    using Users;

    public interface ISecurityRoleToUIDataConverter
    {
        SortedList<string, IEnumerable<SortedListItemViewModel>> CreateGroupedListFrom(IEnumerable<SecurityRole> dbUsers, ICommand toggleSelection);
    }
}

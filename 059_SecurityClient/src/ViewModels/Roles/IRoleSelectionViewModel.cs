/*
 * Contract for the role selection tab: the ISecurityViewModel members plus walls, the selected
 * wall and a delete command.
 */
namespace Security.Client.ViewModels.Roles
{
    using System.Collections.Generic;
    using System.Windows.Input;
    using System.Threading.Tasks;
    using SecurityInfrastructure.Entities;
    using Users;

    public interface IRoleSelectionViewModel
    {
        string DisplayName { get; }

        bool IsBusy { get; set; }

        ICommand DeleteRoleCommand { get; set; }

        IReadOnlyCollection<SecurityWall> SecurityWalls { get; }

        /// <summary>
        /// Each string key maps to a group of list items, and the SortedList keeps the keys in
        /// sorted order.
        /// </summary>
        SortedList<string, IEnumerable<SortedListItemViewModel>> SecurityRoles { get; }

        SecurityWall SelectedItem { get; set; }

        Task<ISecurityViewModel> UpdateAsync();
    }
}

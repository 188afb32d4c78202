/*
 * Contract for a grid of walls and roles built from UserTabWallModel items. It has commands for
 * changing the selected role and showing role information, plus the same tab members as
 * ISecurityViewModel.
 */
namespace Security.Client.ViewModels.Users
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Models;

    public interface IWallRoleGridViewModel
    {
        List<UserTabWallModel> Walls { get; set; }

        ICommand SelectedRoleChange { get; set; }

        ICommand InformationRoleChange { get; set; }

        string DisplayName { get; }

        bool IsBusy { get; set; }

        Task<ISecurityViewModel> UpdateAsync();
    }
}

/*
 * Contract for the role status bar: save, save-and-close, clear and reset commands, the clear
 * button caption, an update message, and whether the reset button is shown.
 */
namespace Security.Client.ViewModels.Roles
{
    using System.Windows;
    using System.Windows.Input;

    public interface IRoleStatusBarViewModel
    {
        string ClearButtonText { get; set; }

        string UpdatedMessage { get; set; }

        ICommand SaveCommand { get; set; }

        ICommand SaveNCloseCommand { get; set; }

        ICommand ClearCommand { get; set; }

        ICommand ResetCommand { get; set; }

        Visibility ResetButtonVisibility { get; }
    }
}

/*
 * Defines the top-level security administration screen. It exposes the tab view models as a
 * NotifyTaskCompletion that wraps their loading, user and status collections, a selection by
 * index, task status for the selected item, language choices, and the import flyout with its
 * closing handler.
 */
namespace Security.Client.ViewModels {
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using global::Client.Mvvm.Bindables;
    using Users;

    public interface ISecurityAdministrationViewModel
    {
        System.EventHandler<bool> ClosingFlyout { set; get; }

        ImportUsersViewModel ImportFlyoutViewModel { set; get; }

        /// <summary>
        /// Write-only: callers read the selection back through SelectedIndex or
        /// SelectedItemTaskStatus.
        /// </summary>
        object SelectedItem { set; }

        int SelectedIndex { get; set; }

        System.Collections.Generic.List<SecurityAdministrationViewModel.EnumItem> ApplicationLanguages { get; set; }

        string ApplicationLanguage { get; set; }

        NotifyTaskCompletion<ISecurityViewModel> SelectedItemTaskStatus { get; set; }

        ObservableCollection<ISecurityViewModel> UserViewModelsCollection { get; }

        ObservableCollection<ISecurityViewModel> StatusViewModelsCollection { get; }

        bool IsBusy { get; }

        NotifyTaskCompletion<ObservableCollection<ISecurityViewModel>> SecurityViewModels { get; }

        void Initialise();
    }
}

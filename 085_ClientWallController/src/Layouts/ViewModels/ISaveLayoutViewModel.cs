/*
 * Declares the save layout popup view model: save and cancel commands, open state, layout name, a
 * server-layout flag, the directory selector, and Initialise for a wall.
 */
using Client.Mvvm.Commands;

namespace Client.WallController.Layouts.ViewModels
{
    public interface ISaveLayoutViewModel
    {
        RelayCommand CancelCommand { get; }
        RelayCommand SaveCommand { get; }
        bool IsPopupOpen { get; set; }
        ILocalLayoutDirectorySelectorViewModel LocalLayoutDirectorySelectorViewModel { get; }
        bool IsServerLayout { get; set; }
        string LayoutName { get; set; }
        void Initialise(IWall wall);
    }
}

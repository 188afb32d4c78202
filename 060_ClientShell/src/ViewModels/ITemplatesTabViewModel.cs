/*
 * Declares a templates tab with add, delete and edit commands typed as plain ICommand, an
 * observable collection of active template info, and an awaitable InitialiseAsync that takes the
 * wall.
 */
using Client.Controls.Templates;
using Client.WallController;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Client.Shell.ViewModels
{
    public interface ITemplatesTabViewModel
    {
        ICommand AddTemplateCommand { get; }
        ICommand DeleteTemplateCommand { get; }
        ICommand EditTemplateCommand { get; }
        ObservableCollection<ITemplateInfo> ActiveTemplateCollection { get; }
        System.Threading.Tasks.Task InitialiseAsync(IWall wall);
    }
}

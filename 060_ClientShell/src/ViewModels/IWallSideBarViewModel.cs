/*
 * Declares a wall side bar that groups the layouts, sources and templates tab view models with its
 * wall; InitialiseAsync takes that wall and returns a Task.
 */
using Client.WallController;
using Client.WallController.Layouts.ViewModels;
using System.Threading.Tasks;

namespace Client.Shell.ViewModels
{
    public interface IWallSideBarViewModel
    {
        ILayoutsTabViewModel LayoutsTabViewModel { get; }
        ISourcesTabViewModel SourcesTabViewModel { get; }
        ITemplatesTabViewModel TemplatesTabViewModel { get; }
        IWall Wall { get; }
        Task InitialiseAsync(IWall wall);
    }
}

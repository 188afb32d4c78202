/*
 * The window members the overview needs: data context, show, hide and activate.
 */
namespace DesktopServer.ServerOverview.Views
{
    public interface IServerOverviewWindow
    {
        object DataContext { get; set; }

        void Show();

        void Hide();

        bool Activate();
    }
}

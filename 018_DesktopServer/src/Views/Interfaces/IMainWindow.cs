/*
 * Main window contract that exposes only the Show and Initialise calls.
 */
namespace DesktopServer.Views.Interfaces
{
    public interface IMainWindow 
    {
        void Show();

        void Initialise();
    }
}

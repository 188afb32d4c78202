/*
 * Contract for a single startup step that sets up language translation.
 */
namespace DesktopServer.Infrastructure.Interfaces
{
    public interface ILanguageInitialisation
    {
        void Initialise();
    }
}

/*
 * View model behind the main window, prepared through a single Initialise call.
 */
namespace Client.Shell.ViewModels
{
   public interface IMainWindowViewModel
   {
      void Initialise();
   }
}

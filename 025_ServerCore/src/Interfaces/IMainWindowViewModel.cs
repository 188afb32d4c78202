namespace Server.Core.Interfaces
{
    /// <summary>
    /// The view model of the wall server's hidden main window; the program registers its own.
    /// </summary>
    public interface IMainWindowViewModel
    {
    }
}

/*
 * Declares a factory that names its provider and creates source initialiser view models.
 */
using Client.WallController.ViewModels;

namespace Client.Shell.ViewModels.SourceInitialisers
{
    public interface ISourceInitialiserViewModelFactory
    {
        string ProviderName { get; }

        ISourceInitialiserViewModel Create();
    }
}

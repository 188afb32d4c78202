/*
 * Declares creation of a source initialiser view model by provider name.
 */
namespace Client.WallController.ViewModels
{
    public interface ISourceInitialiserViewModelMasterFactory
    {
        ISourceInitialiserViewModel Create(string providerName);
    }
}

/*
 * Declares a source initialiser view model with global media flags, a validation result, an async
 * Initialise, GetAndResetAddNewSourceDefinitionRequest and Reset.
 */
using System.Threading.Tasks;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.WallController.ViewModels
{
    public interface ISourceInitialiserViewModel
    {
        bool SupportsGlobalMedia { get; set; }
        bool IsGlobal { get; set; }
        bool PassedValidation { get; }
        Task Initialise(IWall wall);
        AddNewSourceDefinitionRequest GetAndResetAddNewSourceDefinitionRequest();
        void Reset();
    }
}

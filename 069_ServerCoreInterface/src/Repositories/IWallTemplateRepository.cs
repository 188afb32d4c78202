using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Server.Domain.Models.Layouts;
using Server.Domain.Models.Templates;

namespace Server.Core.Interface.Repositories
{
    /// <summary>
    /// The interface for a wall template repository
    /// </summary>
    public interface IWallTemplateRepository
    {
        /// <summary>
        /// A list of all known templates
        /// </summary>
        ReadOnlyObservableCollection<Template> Templates { get; }
        
        /// <summary>
        /// Initialise the template service.
        /// </summary>
        /// <returns>An awaitable <see cref="Task"/>.</returns>
        Task InitialiseAsync();
    }
}

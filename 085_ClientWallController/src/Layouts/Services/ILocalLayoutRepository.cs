/*
 * Declares a read-only observable collection of local layouts, an async Initialise for a wall, and
 * deletion of one layout.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Client.Domain.Models;

namespace Client.WallController.Layouts.Services
{
    public interface ILocalLayoutRepository
    {
        ReadOnlyObservableCollection<ILayout> LocalLayouts { get; }
        Task InitialiseAsync(IWall wall);
        void DeleteLocalLayout(ILayout layout);
    }
}

/*
 * Declares a layout store that exposes a read-only observable Layout collection, with asynchronous
 * initialise, add, delete and update; tracking defaults to on and security enforcement to off.
 */
using Server.Domain.Models.Layouts;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Layouts.Interfaces
{
  public interface ILayoutRepository
  {
    ReadOnlyObservableCollection<Layout> Layouts { get; }

    Task InitialiseAsync();

    Task AddLayoutAsync(Layout layout, bool trackLayout = true);

    Task DeleteLayoutAsync(Layout layout, bool enforceSecurity = false);

    Task UpdateLayoutAsync(Layout layout);
  }
}

/*
 * Contract for loading every stored layout at once, and for saving or deleting a single layout.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Server.Domain.Models.Layouts;

namespace Server.Data.Services
{
    public interface ILayoutDataService
    {
        Task<List<Layout>> GetAllLayoutsAsync();

        Task SaveLayoutAsync(Layout layout);

        Task DeleteLayoutAsync(Layout layout);
    }
}

/*
 * Declares async saving of a wall's layout, either to the existing local layout or to a new
 * directory and file path.
 */
using System.Threading.Tasks;

namespace Client.WallController.Layouts.Services
{
    public interface ILocalLayoutSavingService
    {
        Task SaveExistingLocalLayoutAsync(IWall wall);
        Task SaveNewLocalLayoutAsync(IWall wall, string directory, string filepath);
    }
}

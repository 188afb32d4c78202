/*
 * Starts an asynchronous connection to the wall described by the given wall information.
 */
namespace Client.Shell.Services
{
    using System.Threading.Tasks;
    using Client.Core.Interface.Models;

    public interface IWallConnectionService
    {
        Task AddWallConnectionAsync(WallInformation wallInformation);
    }
}

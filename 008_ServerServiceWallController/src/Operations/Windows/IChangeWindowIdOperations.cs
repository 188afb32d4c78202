/*
 * Declares one asynchronous call that assigns an integer id to a window given by string handle.
 */
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Windows
{
    public interface IChangeWindowIdOperations
    {
        Task ChangeWindowIdAsync(string windowHandle, int windowId);
    }
}

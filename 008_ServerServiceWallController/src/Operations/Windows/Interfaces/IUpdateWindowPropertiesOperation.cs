/*
 * Declares one asynchronous call that sets a window's border flag, addressing the window by string
 * handle.
 */
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Windows.Interfaces
{
    public interface IUpdateWindowPropertiesOperation
    {
        Task UpdateWindowPropertiesAsync(string windowHandle, bool hasBorders);
    }
}

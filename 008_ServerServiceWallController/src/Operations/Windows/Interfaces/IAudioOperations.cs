/*
 * Declares one asynchronous call that sets a window's audio flag, addressing the window by string
 * handle.
 */
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Windows.Interfaces
{
    public interface IAudioOperations
    {
        Task ChangeAudioStateAsync(string windowHandle, bool audioEnabled);
    }
}

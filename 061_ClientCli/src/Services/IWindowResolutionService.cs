/*
 * Declares asynchronous window queries returning display-region DTOs: all windows, or one resolved
 * from a command-line id string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Services
{
    public interface IWindowResolutionService
    {
        Task<List<DisplayRegionDto>> AllWindowsAsync();
        Task<DisplayRegionDto> GetWindowByCommandLineIdAsync(string id);
    }
}

/*
 * Declares asynchronous layout queries: list all layouts, fetch one by name, test existence by
 * name, and get the open layout's name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Services
{
    public interface ILayoutResolutionService
    {
        Task<List<LayoutInformationDto>> AllLayoutsAsync();
        Task<LayoutInformationDto> GetLayoutByNameAsync(string layoutName);
        Task<bool> DoesLayoutExistAsync(string layoutName);
        Task<string> GetOpenLayoutNameAsync();
    }
}

/*
 * Declares definition initialisation and asynchronous parsing of an argument list into a command
 * result.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Cli.Factory.Dto;

namespace Client.Cli.Services
{
    public interface ICommandLineBuilderService
    {
        void InitialiseDefinitions();
        Task<CommandResultDto> ParseAsync(List<string> args);
    }
}

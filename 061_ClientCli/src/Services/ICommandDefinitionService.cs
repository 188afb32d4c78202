/*
 * Declares help lookup over request definitions from a name-to-value argument map, plus an
 * asynchronous service-proxy setup step.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Cli.Definitions;

namespace Client.Cli.Services
{
    public interface ICommandDefinitionService
    {
        List<RequestDefinition> UserHelp { get; }
        RequestDefinition UserRequestingHelp(Dictionary<string, string> arguments);
        Task SetServiceProxy();
        
    }
}

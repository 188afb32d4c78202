/*
 * Declares source-definition queries: provider and source listings as text, all sources, one by
 * Guid or by identity plus provider name, and a synchronous file-based check.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Cli.WebAPI.WallServer;

namespace Client.Cli.Services
{
    public interface ISourceDefinitionService
    {
        Task<string> GetProvidersAsTextAsync();
        Task<string> GetSourcesAsTextAsync();
        bool IsFileBasedProvider(SourceDefinitionType sourceType);
        Task<List<SourceDefinitionDto>> GetAllSourcesAsync();
        Task<SourceDefinitionDto> GetSourceDefinitionAsync(Guid sourceDefinitionId);
        Task<SourceDefinitionDto> GetSourceDefinitionFromProviderAndInputAsync(string identity, string provider);
    }
}

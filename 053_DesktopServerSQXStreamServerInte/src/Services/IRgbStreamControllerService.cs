/*
 * Declares asynchronous control of RGB streams across their lifecycle, addressing a stream by
 * database id, input number or source definition.
 */
using System.Threading.Tasks;
using Server.Domain.Models.Sources.Definitions;

namespace DesktopServer.SQXStreamServer.Interface.Services
{
    /// <summary>
    /// Rgb specific stream management capabilities  
    /// </summary>
    public interface IRgbStreamControllerService
    {
        Task InitialiseAsync();

        Task StartAllEnabledStreamsAsync();
        
        Task UpdateStreamingAsync(string sourceDefinitionDatabaseId);
        
        Task StopAllStreamsAsync();

        /// <summary>
        /// Identifies the stream by an active flag and a numeric input rather than the string id
        /// used by UpdateStreamingAsync.
        /// </summary>
        Task UpdateStreamingByInput(bool isActive, int inputNumber);

        ValueTask DisposeAsync();
        
        Task<bool> UpdateStreamingUrlAsync(IRgbSourceDefinition sourceDefinition);
    }
}

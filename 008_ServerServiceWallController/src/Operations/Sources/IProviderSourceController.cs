/*
 * Declares asynchronous pin and unpin calls that take a source definition, and a seek call that
 * takes a source instance instead.
 */
using System.Threading.Tasks;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;

namespace Server.Service.WallController.Operations.Sources
{
    public interface IProviderSourceController
    {
        Task PinSourceAsync(ISourceDefinition sourceDefinition);

        Task UnpinSourceAsync(ISourceDefinition sourceDefinition);

        /// <summary>
        /// Unlike pin and unpin, seek acts on an instance and carries a double rate and a long
        /// start time.
        /// </summary>
        Task SetSeekSourceAsync(ISourceInstance sourceInstance, double rate, long startTime);
    }
}

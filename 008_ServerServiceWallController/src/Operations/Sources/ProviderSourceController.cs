/*
 * Forwards pin, unpin and seek requests for a source to the provider that the repository resolves
 * for it. Pin and unpin look the provider up by source definition and do nothing when none
 * matches. Seek looks it up by the running source instance and treats a missing provider as an
 * error.
 */
using System;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Sources;
using Server.Domain.Models.Sources.Definitions;
using Server.Provider.Utility.Interfaces;
using Server.Service.WallController.Exceptions;

namespace Server.Service.WallController.Operations.Sources
{
    public class ProviderSourceController : IProviderSourceController
    {
        private readonly IProviderRepository providerRepository;

        public ProviderSourceController(IProviderRepository providerRepository)
        {
            this.providerRepository = providerRepository;
        }

        public async Task PinSourceAsync(ISourceDefinition sourceDefinition)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            var provider = this.providerRepository.FindProviderBySourceDefinition(sourceDefinition);
            // Returning here makes a pin of a definition that no provider claims a no-op rather
            // than an error; unpin below does the same.
            if (provider == null)
            {
                return;
            }

            await provider.PinSourceAsync(sourceDefinition);
        }

        public async Task UnpinSourceAsync(ISourceDefinition sourceDefinition)
        {
            ValueGuard.ThrowIfNull(sourceDefinition, nameof(sourceDefinition));

            var provider = this.providerRepository.FindProviderBySourceDefinition(sourceDefinition);
            if (provider == null)
            {
                return;
            }

            await provider.UnpinSourceAsync(sourceDefinition);
        }

        public async Task SetSeekSourceAsync(ISourceInstance sourceInstance, double rate, long startTime)
        {
            ValueGuard.ThrowIfNull(sourceInstance, nameof(sourceInstance));

            var provider = this.providerRepository.FindProviderBySourceInstance(sourceInstance);
            // Unlike pin and unpin, a missing provider here raises ProviderNotFoundException
            // carrying the instance id, so a seek never silently does nothing.
            if (provider == null)
            {
                throw new ProviderNotFoundException($"Provider not found for source instance {sourceInstance.SourceInstanceId}");
            }

            await provider.SeekSourceAsync(sourceInstance, rate, startTime);
        }
    }
}

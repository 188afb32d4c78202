/*
 * Forwards carousel preloading to the first of the providers passed in and ignores any others.
 * With no providers, or a null first one, the stored provider is null, and CarouselPreloadAsync
 * throws NotSupportedException instead of forwarding.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Server.Domain.Models.Sources.Definitions;
using Server.Domain.Models.Windows;
using Server.Provider.Utility.Interfaces;
using System;

namespace Server.Service.WallController.Operations.Quant
{
    public class QuantOperations : IQuantOperations, IQuantOperationsProvider
    {
        private readonly IQuantOperationsProvider provider;

        public QuantOperations(params IQuantOperationsProvider[] providers)
        {
            ValueGuard.ThrowIfNull(providers, nameof(providers));

            // FirstOrDefault yields null for an empty array, for example new QuantOperations()
            // called with no arguments.
            this.provider = providers.FirstOrDefault();
        }

        #region Implementation of IQuantOperationsProvider

        public async Task CarouselPreloadAsync(IQuantSourceDefinition quantSourceDefinition, IDisplayRegion targetDisplayRegion)
        {
            if (provider == null)
            {
                throw new NotSupportedException();
            }

            await provider.CarouselPreloadAsync(quantSourceDefinition, targetDisplayRegion);
        }

        #endregion
    }
}

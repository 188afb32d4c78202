/*
 * Picks the source editor for a provider name by delegating to the factory that registered that
 * name. The constructor indexes every given factory by its ProviderName, and Create looks the name
 * up and calls that factory's Create.
 */
using System;
using System.Collections.Generic;
using Client.WallController;
using Client.WallController.ViewModels;
using Core.Language.Interface.Language;
using Core.Utility;

namespace Client.Shell.ViewModels.SourceInitialisers
{
    public class SourceInitialiserViewModelMasterFactory : ISourceInitialiserViewModelMasterFactory
    {
        private static readonly string CreateArgumentException =
            "Cannot create view model factory for provider \"{0}\" - no factory for this provider exists";

        public SourceInitialiserViewModelMasterFactory(params ISourceInitialiserViewModelFactory[] factories)
        {
            // Dictionary.Add throws on a repeated key, so two factories with the same ProviderName
            // make construction fail.
            foreach (var factory in factories)
            {
                sourceInitialiserViewModelFactories.Add(factory.ProviderName, factory);
            }
        }

        /// <summary>
        /// Field initializers run before the constructor body regardless of their position in the
        /// class, so the dictionary already exists when the constructor fills it.
        /// </summary>
        private readonly Dictionary<string, ISourceInitialiserViewModelFactory>
            sourceInitialiserViewModelFactories = new Dictionary<string, ISourceInitialiserViewModelFactory>();

        /// <summary>
        /// Null or empty names are rejected first by ValueGuard. An unregistered name such as "Foo"
        /// throws ArgumentException with the name quoted in the message.
        /// </summary>
        public ISourceInitialiserViewModel Create(string providerName)
        {
            ValueGuard.ThrowIfNullOrEmpty(providerName, nameof(providerName));

            if (!sourceInitialiserViewModelFactories.TryGetValue(providerName, out var factory))
            {
                throw new ArgumentException(string.Format(CreateArgumentException, providerName),
                    nameof(providerName));
            }

            return factory.Create();
        }
    }
}

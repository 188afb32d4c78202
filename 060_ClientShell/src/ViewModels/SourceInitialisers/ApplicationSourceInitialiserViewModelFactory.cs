/*
 * Registers the application source editor under the provider name "ApplicationProvider". Each
 * Create call invokes the injected delegate, and it returns whatever that delegate produces.
 */
using System;
using Client.WallController;
using Client.WallController.ViewModels;

namespace Client.Shell.ViewModels.SourceInitialisers
{
    public class ApplicationSourceInitialiserViewModelFactory : ISourceInitialiserViewModelFactory
    {
        private readonly Func<IApplicationSourceInitialiserViewModel>
            applicationSourceInitialiserViewModelFactory;

        public ApplicationSourceInitialiserViewModelFactory(
            Func<IApplicationSourceInitialiserViewModel> applicationSourceInitialiserViewModelFactory)
        {
            this.applicationSourceInitialiserViewModelFactory = applicationSourceInitialiserViewModelFactory;
        }

        /// <summary>
        /// The master factory looks factories up by this exact, case-sensitive string.
        /// </summary>
        public string ProviderName => "ApplicationProvider";

        public ISourceInitialiserViewModel Create()
        {
            return this.applicationSourceInitialiserViewModelFactory.Invoke();
        }
    }
}

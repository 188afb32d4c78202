/*
 * Registers the web source editor under the provider name "WebProvider", which the master factory
 * matches exactly. Create returns whatever the injected delegate produces on each call.
 */
using System;
using Client.WallController;
using Client.WallController.ViewModels;

namespace Client.Shell.ViewModels.SourceInitialisers
{
    public class WebSourceInitialiserViewModelFactory : ISourceInitialiserViewModelFactory
    {
        private readonly Func<IWebSourceInitialiserViewModel>
            newWebProviderSourceViewModelFactory;
        public WebSourceInitialiserViewModelFactory(Func<IWebSourceInitialiserViewModel> newWebProviderSourceViewModelFactory)
        {
            this.newWebProviderSourceViewModelFactory = newWebProviderSourceViewModelFactory;
        }
        public string ProviderName
        {
            get
            {
                return "WebProvider";
            }
        }

        public ISourceInitialiserViewModel Create()
        {
            // No caching here: whether each call yields a new editor depends on the delegate
            // supplied.
            return this.newWebProviderSourceViewModelFactory.Invoke();
        }
    }
}

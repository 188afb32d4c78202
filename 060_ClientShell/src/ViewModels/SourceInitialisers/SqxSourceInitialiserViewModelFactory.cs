/*
 * Registers the stream source editor under the provider name "SqxProvider", which the master
 * factory matches exactly. Create returns whatever the injected delegate produces on each call.
 */
using System;
using Client.WallController;
using Client.WallController.ViewModels;

namespace Client.Shell.ViewModels.SourceInitialisers
{
    public class SqxSourceInitialiserViewModelFactory : ISourceInitialiserViewModelFactory
    {
        private readonly Func<ISqxSourceInitialiserViewModel>
            newSqxProviderSourceViewModelFactory;
        public SqxSourceInitialiserViewModelFactory(Func<ISqxSourceInitialiserViewModel> newSqxProviderSourceViewModelFactory)
        {
            this.newSqxProviderSourceViewModelFactory = newSqxProviderSourceViewModelFactory;
        }
        public string ProviderName
        {
            get
            {
                return "SqxProvider";
            }
        }

        /// <summary>
        /// No caching here: a new instance per call depends entirely on how the delegate was
        /// supplied.
        /// </summary>
        public ISourceInitialiserViewModel Create()
        {
            return this.newSqxProviderSourceViewModelFactory.Invoke();
        }
    }
}

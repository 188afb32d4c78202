/*
 * Registers the remote-connection source editor under the provider name "DpVncProvider", which the
 * master factory matches exactly. Create returns whatever the injected delegate produces on each
 * call.
 */
using System;
using Client.WallController;
using Client.WallController.ViewModels;

namespace Client.Shell.ViewModels.SourceInitialisers
{
    public class VncSourceInitialiserViewModelFactory : ISourceInitialiserViewModelFactory
    {
        private readonly Func<IVncSourceInitialiserViewModel>
            newVncProviderSourceViewModelFactory;
        public VncSourceInitialiserViewModelFactory(Func<IVncSourceInitialiserViewModel> newVncProviderSourceViewModelFactory)
        {
            this.newVncProviderSourceViewModelFactory = newVncProviderSourceViewModelFactory;
        }
        public string ProviderName
        {
            get
            {
                return "DpVncProvider";
            }
        }

        public ISourceInitialiserViewModel Create()
        {
            // No caching here: whether each call yields a new editor depends on the delegate
            // supplied.
            return this.newVncProviderSourceViewModelFactory.Invoke();
        }
    }
}

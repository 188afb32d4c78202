/*
 * Contract for a registration step that is handed the Castle MicroKernel container to set up.
 */
using Castle.MicroKernel;

namespace Server.Provider.Utility
{
    public interface IProviderRegistration
    {
        void Initialize(IKernel container);
    }
}

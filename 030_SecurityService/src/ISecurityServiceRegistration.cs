/*
 * Two parameterless void calls that record service startup and server start.
 */
using System.ServiceModel;
using SecurityInfrastructure;

namespace Security.Service
{
    public interface ISecurityServiceRegistration
    {
        void RegisterServiceStartup();

        void FlagSecurityServerStarted();
    }
}

/*
 * Hosts the service instance on a local named pipe, with a metadata endpoint alongside it.
 * LaunchService keeps an already open host and replaces one in any other state. CloseService
 * closes and drops the host, so the next launch builds a new one.
 */
using System.ServiceModel;
using System.ServiceModel.Description;
using Administration.Service.Wcf.Interface.Interface;
using NLog;

namespace Administration.Service.Wcf
{
    public class WallControlAdministrationServiceController : IWallControlAdministrationServiceController
    {
        private const string AdminServiceAddress = "net.pipe://localhost/wc10/adminservice";

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IWallControlAdministrationService serviceInstance;

        private ServiceHost host;

        public WallControlAdministrationServiceController(IWallControlAdministrationService serviceInstance)
        {
            this.serviceInstance = serviceInstance;
        }

        public void LaunchService()
        {
            // An open host is reused; any other existing host is aborted and replaced, since a
            // closed or faulted host cannot be reopened.
            if (host != null)
            {
                if (host.State == CommunicationState.Opened)
                {
                    return;
                }

                host.Abort();
            }

            Logger.Trace("Constructing service host for WallControl Administration Service");
            // Hosting a ready-made instance requires the service's single-instance behaviour.
            host = new ServiceHost(serviceInstance, new System.Uri(AdminServiceAddress));
            host.AddServiceEndpoint(typeof(IWallControlAdministrationService), new NetNamedPipeBinding(NetNamedPipeSecurityMode.None), "/");

            var metadataBehavior = new ServiceMetadataBehavior();
            // The metadata behaviour is needed for the mex endpoint below to be served.
            host.Description.Behaviors.Add(metadataBehavior);

            host.AddServiceEndpoint(typeof(IMetadataExchange),
                MetadataExchangeBindings.CreateMexNamedPipeBinding(),
                "/mex/");

            host.Open();
        }


        public void CloseService()
        {
            host?.Close();
            host = null;
        }
    }
}

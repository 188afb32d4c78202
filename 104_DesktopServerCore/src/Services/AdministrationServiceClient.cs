using System.ServiceModel;
using System.Threading.Tasks;
using Administration.Service.Wcf.Interface.Interface;
using DesktopServer.Core.Services.Interfaces;
using NLog;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// Client of the administration service, which runs the tasks that need raised rights
    /// </summary>
    public class AdministrationServiceClient : IAdministrationServiceClient
    {
        private const string AdminServiceAddress = "net.pipe://localhost/wc10/adminservice";

        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private ChannelFactory<IWallControlAdministrationService> channelFactory;

        public IWallControlAdministrationService Service { get; private set; }

        public Task InitialiseAsync()
        {
            channelFactory = new ChannelFactory<IWallControlAdministrationService>(
                new NetNamedPipeBinding(NetNamedPipeSecurityMode.None),
                new EndpointAddress(AdminServiceAddress + "/"));
            Service = channelFactory.CreateChannel();

            return Task.Run(() =>
            {
                Service.Connect();
                Logger.Info("Connected to the administration service");
            });
        }
    }
}

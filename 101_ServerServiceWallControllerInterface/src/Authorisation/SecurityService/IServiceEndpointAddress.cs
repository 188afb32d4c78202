using System.ServiceModel;

namespace Server.Service.WallController.Interface.Authorisation.SecurityService
{
    public interface IServiceEndpointAddress
    {
        EndpointAddress EndpointAddress { get; }
    }
}

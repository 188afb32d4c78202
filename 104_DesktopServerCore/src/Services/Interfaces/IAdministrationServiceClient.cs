using System.Threading.Tasks;
using Administration.Service.Wcf.Interface.Interface;

namespace DesktopServer.Core.Services.Interfaces
{
    public interface IAdministrationServiceClient
    {
        IWallControlAdministrationService Service { get; }

        Task InitialiseAsync();
    }
}

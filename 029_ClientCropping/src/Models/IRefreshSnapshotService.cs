using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Client.Cropping.ViewModels;
using Client.Domain.Sources.Interfaces;
using Client.WallController;

namespace Client.Cropping.Models
{
    public interface IRefreshSnapshotService
    {
        void Initialise(ICommand closeCommand, ICroppingContext croppingContext, IWall wall);

        Task UpdateSnapshotAsync(ISourceDefinition sourceDefinition, CancellationToken cancellationToken);

        ICroppingSplashViewModel CroppingSplashViewModel { get; }
    }
}

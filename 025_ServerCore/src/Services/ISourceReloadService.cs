using System.Threading.Tasks;
using Server.Domain.Models.Sources.Definitions;

namespace Server.Core.Services
{
    public interface ISourceReloadService
    {
        Task ReloadSourceIfRequired(ISourceDefinition sourceDefinition);
    }
}

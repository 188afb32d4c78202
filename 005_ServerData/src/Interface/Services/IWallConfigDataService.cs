using System;
using System.Threading.Tasks;
using Server.Domain.Models;

namespace Server.Data.Interface.Services
{
    public interface IWallConfigDataService
    {
        Task<IWallConfig> GetWallConfigAsync(Guid wallId);
    }
}

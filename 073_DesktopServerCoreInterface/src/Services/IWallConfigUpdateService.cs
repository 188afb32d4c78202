/*
 * Asynchronously stores a layout ID as the last layout of a wall ID.
 */
using System;
using System.Threading.Tasks;
using DesktopServer.Domain.Models;

namespace DesktopServer.Core.Interface.Services
{
    public interface IWallConfigUpdateService
    {
        Task SetLastLayoutForWallAsync(Guid wallId, Guid layoutId);
    }
}

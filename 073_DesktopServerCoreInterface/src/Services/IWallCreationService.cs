/*
 * Builds IWall objects synchronously in three ways: a list for display groups, one from a
 * MigrationWallDto, or one from an INewWall.
 */
using System.Collections.Generic;
using DesktopServer.Core.Interface.Dto;
using DesktopServer.Core.Interface.Models;
using DesktopServer.Domain.Models;

namespace DesktopServer.Core.Interface.Services
{
    public interface IWallCreationService
    {
        List<IWall> AutoCreateDisplayGroupWalls();
        IWall BuildMigratedWall(MigrationWallDto migratingWall);
        IWall CreateWall(INewWall newWall);
    }
}

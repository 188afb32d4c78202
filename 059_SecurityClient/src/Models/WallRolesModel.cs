using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using SecurityInfrastructure.Entities;
using Core.Utility;
using Security.Client.Repositories;
using Security.Client.ViewModels.Users;

namespace Security.Client.Models
{
    /// <summary>
    /// Handles retrieving and updating databases using repositories. Responds to calls from viewmodel
    /// </summary>
    public class WallRolesModel : IWallRolesModel
    {
        /// <summary>
        /// <inheritdoc cref="ClientSecurityRepositories"/>
        /// </summary>
        private readonly ClientSecurityRepositories clientSecurityRepositories;

        /// <summary>
        /// Initializes a new repository backed wall roles model
        /// </summary>
        public WallRolesModel(ClientSecurityRepositories clientSecurityRepositories)
        {
            ValueGuard.ThrowIfNull(clientSecurityRepositories, nameof(clientSecurityRepositories));

            this.clientSecurityRepositories = clientSecurityRepositories;
        }

        #region functions
        /// <summary>
        /// Retrieves all servers from the database.
        /// </summary>
        public async Task<IEnumerable<SecurityServer>> GetServersAsync()
        {
            return await clientSecurityRepositories.ClientServerRepository.GetAllAsync();
        }

        /// <summary>
        /// Retrieves roles from the database.
        /// </summary>
        public async Task<IEnumerable<SecurityRole>> GetRolesAsync()
        {
            return await clientSecurityRepositories.ClientRoleRepository.GetAllAsync();
        }
        
        /// <summary>
        /// <inheritdoc cref="IWallRolesModel.UpdateRolesAsync"/>
        /// </summary>
        public async Task UpdateRolesAsync(IEnumerable<CellViewModel> cellViewModels)
        {
            ValueGuard.ThrowIfNull(cellViewModels, nameof(cellViewModels));

            if (cellViewModels.Any() == false)
            {
                return;
            }

            Task<IEnumerable<SecurityServer>> getServersTask = GetServersAsync();
            Task<IEnumerable<SecurityRole>> getRolesTask = GetRolesAsync();
            await Task.WhenAll(getServersTask, getRolesTask);

            List<SecurityRole> roles = getRolesTask.Result.ToList();
            List<SecurityWall> walls = getServersTask.Result.SelectMany(server => server.Walls).ToList();

            List<SecurityRole> secRolesUpdated = cellViewModels
                .Select(cellViewModel => FindAndUpdateRole(cellViewModel, roles, walls))
                .ToList();


            await clientSecurityRepositories.ClientRoleRepository.UpdateAsync(secRolesUpdated);
        }

        /// <summary>
        /// Finds a role from the database with <paramref name="cellViewModel"/>'s RoleId and <paramref name="roles"/>,
        /// moves it to the cell's wall when the cell assigns it to another wall, then returns that role.
        /// </summary>
        /// <param name="cellViewModel">The cellViewModel with data to find the role by.</param>
        /// <param name="roles">The roles to be searched in; a moved role takes the found role's place.</param>
        /// <param name="walls">The walls to find the cell's wall in.</param>
        /// <returns>The role matching the cell's RoleId, on the cell's wall when the cell is assigned.</returns>
        private static SecurityRole FindAndUpdateRole(CellViewModel cellViewModel, List<SecurityRole> roles, IEnumerable<SecurityWall> walls)
        {
            SecurityRole foundRole = roles.First(role => role.Id == cellViewModel.RoleId);

            if (cellViewModel.IsAssigned && foundRole.Wall.Id != cellViewModel.WallId)
            {
                SecurityWall wall = walls.First(securityWall => securityWall.Id == cellViewModel.WallId);
                SecurityRole movedRole = new SecurityRole(foundRole.Name, foundRole.Description, wall)
                {
                    Id = foundRole.Id,
                    RoleGroupId = foundRole.RoleGroupId,
                    Group = foundRole.Group,
                    PermissionGroups = foundRole.PermissionGroups,
                    Users = foundRole.Users,
                    AuditData = foundRole.AuditData
                };
                roles[roles.IndexOf(foundRole)] = movedRole;
                foundRole = movedRole;
            }

            return foundRole;
        }
        #endregion
    }
}

/*
 * Reads and changes the URM on/off state through the registry status query and operations, but
 * only for a wall that has administrator users. Both paths first find the wall by server and wall
 * name in the repository, then check its first administrator role for users. Setting the state is
 * refused with an InvalidOperationException when no administrator is assigned. Reading the state
 * reports Disabled in that case without consulting the registry query.
 */
using System;
using System.Linq;
using Core.Utility;
using SecurityInfrastructure;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Operations;
using Security.Data;

namespace Security.Service
{
    public class UrmStatusOperations : IUrmStatusOperations
    {
        readonly IUrmRegistryStatusQuery urmRegistryStatusQuery;
        readonly IUrmRegistryStatusOperations urmRegistryStatusOperations;
        readonly ISecurityRepository repository;

        public UrmStatusOperations(
            IUrmRegistryStatusQuery urmRegistryStatusQuery,
            IUrmRegistryStatusOperations urmRegistryStatusOperations,
            ISecurityRepository repository)
        {
            ValueGuard.ThrowIfNull(urmRegistryStatusQuery, nameof(urmRegistryStatusQuery));
            ValueGuard.ThrowIfNull(urmRegistryStatusOperations, nameof(urmRegistryStatusOperations));
            ValueGuard.ThrowIfNull(repository, nameof(repository));

            this.urmRegistryStatusQuery = urmRegistryStatusQuery;
            this.urmRegistryStatusOperations = urmRegistryStatusOperations;
            this.repository = repository;
        }

        public void SetUrmState(string serverName, string wallName, UrmState state)
        {
            ValueGuard.ThrowIfNull(serverName, nameof(serverName));
            ValueGuard.ThrowIfNull(wallName, nameof(wallName));
            SecurityValueGuard.ThrowIfNotSet(state, nameof(state));

            // The administrator check runs before any change, so URM can never be switched on or
            // off for a wall without administrators; for example, an admin role with zero users
            // throws here.
            if (AreNoAdminUsersAssignedToWall(serverName, wallName))
            {
                throw new InvalidOperationException(nameof(AreNoAdminUsersAssignedToWall));
            }

            // Any set state other than Enabled disables URM.
            if (state == UrmState.Enabled)
            {
                urmRegistryStatusOperations.Enable();
            }
            else
            {
                urmRegistryStatusOperations.Disable();
            }
        }

        public UrmState GetUrmState(string serverName, string blueprintWallName)
        {
            ValueGuard.ThrowIfNull(serverName, nameof(serverName));
            ValueGuard.ThrowIfNull(blueprintWallName, nameof(blueprintWallName));

            if (AreNoAdminUsersAssignedToWall(serverName, blueprintWallName))
            {
                return UrmState.Disabled;
            }

            return urmRegistryStatusQuery.IsUrmEnabled()
                ? UrmState.Enabled
                : UrmState.Disabled;
        }

        bool AreNoAdminUsersAssignedToWall(string serverName, string blueprintWallName)
        {
            // Only the first role flagged IsAdministrator is checked. With no such role, the
            // null-conditional yields null, null > 0 is false, and the method returns true; an
            // admin role with 2 users gives 2 > 0, so it returns false.
            return !(GetBlueprintWall(serverName, blueprintWallName)
                .Roles.FirstOrDefault(role => role.IsAdministrator)?.Users.Count > 0);
        }

        SecurityWall GetBlueprintWall(string serverName, string wallName)
        {
            // Server names are compared after lower-casing both sides, while wall names must match
            // exactly, so server "HOST" matches "host" but wall "Main" does not match "main".
            var blueprintWall = repository.GetAllWalls().FirstOrDefault(
                wall => wall.Server.Name.ToLower().Equals(serverName.ToLower())
                        && wall.Name.Equals(wallName));

            // A missing wall makes ValueGuard throw, so both public methods fail rather than
            // treating an unknown wall as having no administrators.
            ValueGuard.ThrowIfNull(blueprintWall, "blueprintWall");

            return blueprintWall;   
        }
    }
}

/*
 * Contract for building a wall-role assignment view model in three ways: from servers and roles,
 * as an all-unassigned variant from the same inputs, or as a default that takes no inputs.
 */
using System.Collections.Generic;
using Security.Client.ViewModels.Users;
using SecurityInfrastructure.Entities;

namespace Security.Client.Factories
{
    public interface IWallRoleAssignmentViewModelFactory
    {
        WallRoleAssignmentViewModel Create(IEnumerable<SecurityServer> servers, IEnumerable<SecurityRole> roles);
        WallRoleAssignmentViewModel CreateAllUnassigned(IEnumerable<SecurityServer> servers, IEnumerable<SecurityRole> roles);
        WallRoleAssignmentViewModel CreateDefault();
    }
}

/*
 * Builder contract for a security role: it sets the name, description, wall and permission groups,
 * and Build returns the SecurityRole.
 */
using System.Collections.Generic;
using SecurityInfrastructure.Entities;

namespace Security.Client.Models
{
    public interface IRoleBuilder
    {
        void SetName( string roleName );

        void SetDescription( string description );
        
        SecurityRole Build();

        void ApplyToWall( SecurityWall securityWall );

        void SetPermissionGroups( IEnumerable<SecurityPermissionGroup> permissions );
    }
}

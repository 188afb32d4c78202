/*
 * Collects a role's name, description, wall and permission groups through separate setters, in any
 * order. Build then passes name, description and wall to the injected role factory and adds each
 * stored permission group to the created role. Build needs a name and a description. After a
 * successful Build only name and description are cleared, so the wall and permission groups carry
 * over into the next role unless they are set again.
 */
using Core.Utility;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Factories;
using System.Collections.Generic;

namespace Security.Client.Models
{
    /// <summary>
    /// Implementation of the <see cref="IRoleBuilder"/> interface.
    /// </summary>
    public class RoleBuilder : IRoleBuilder
    {
        private readonly ISecurityRoleFactory securityRoleFactory;
        private string name;
        private string description;
        private SecurityWall wall;
        /// <summary>
        /// Null until SetPermissionGroups is called; after that it holds the builder's own copy of
        /// the groups.
        /// </summary>
        private List<SecurityPermissionGroup> permissions;

        /// <summary>
        /// Creates a new RoleBuilder
        /// </summary>
        /// <param name="securityRoleFactory">The factory used to create the role</param>
        public RoleBuilder(ISecurityRoleFactory securityRoleFactory)
        {
            ValueGuard.ThrowIfNull(securityRoleFactory, nameof(securityRoleFactory));

            this.securityRoleFactory = securityRoleFactory;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public void SetName(string roleName)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(roleName, nameof(roleName));

            name = roleName;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public void SetDescription(string description)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(description, nameof(description));

            this.description = description;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public void ApplyToWall(SecurityWall securityWall)
        {
            ValueGuard.ThrowIfNull(securityWall, nameof(securityWall));

            wall = securityWall;
        }

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public void SetPermissionGroups(IEnumerable<SecurityPermissionGroup> permissionGroups)
        {
            // Copies the sequence, so later changes to the caller's collection do not reach the
            // built role. A null argument makes the List constructor throw, and duplicates are
            // kept.
            permissions = new List<SecurityPermissionGroup>(permissionGroups);
        }

        /// <summary>
        /// <inheritdoc cref="IRoleBuilder.Build"/>
        /// </summary>
        public SecurityRole Build()
        {
            // SetName and SetDescription reject empty text, so a null here means the value was
            // never set or was cleared by the previous Build.
            ValueGuard.ThrowIfNull(name, nameof(name));
            ValueGuard.ThrowIfNull(description, nameof(description));

            // The wall is passed as stored, which is null if ApplyToWall was never called.
            SecurityRole role = securityRoleFactory.Create(name, description, wall);

            permissions?.ForEach(role.AddPermissionGroup);

            // Runs only after the factory has returned; if Create throws, the stored values stay
            // for a retry.
            ResetData();

            return role;
        }

        /// <summary>
        /// Clears the local data of the RoleBuilder
        /// </summary>
        private void ResetData()
        {
            name = null;
            description = null;
        }
    }
}

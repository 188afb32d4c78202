using System;
using System.Reflection;
using Core.Utility;
using SecurityInfrastructure.Entities;

namespace SecurityInfrastructure.Factories
{
    /// <summary>
    /// Provides a standardised mechanism for creating new instances of Security Permissions.
    /// </summary>
    public class SecurityPermissionFactory : ISecurityPermissionFactory
    {
        /// <summary>
        /// Creates a new instance of SecurityWall.
        /// </summary>
        /// <param name="name">Name of the Security Permission.</param>
        /// <param name="entity">Security Entity that the permission will be assigned to.</param>
        /// <returns>A new instance of Security Permission.</returns>
        public SecurityPermission Create(string name, SecurityEntityDto entity)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(name, nameof(name));
            ValueGuard.ThrowIfNull(entity, nameof(entity));

            var permission = new SecurityPermission(entity);

            return permission;
        }

        /// <summary>
        /// Creates a new instance of SecurityWall.
        /// </summary>
        /// <param name="name">Name of the Security Permission.</param>
        /// <param name="type">Security Entity that the permission will be assigned to.</param>
        /// <returns>A new instance of Security Permission.</returns>
        public SecurityPermission CreatePermissionEntityType(string name, string type)
        {
            ValueGuard.ThrowIfNullOrEmpty(name, nameof(name));
            ValueGuard.ThrowIfNullOrEmpty(type, nameof(type));

            if (typeof(SecurityEntityTypes).GetProperty(type, typeof(string)) == null)
            {
                throw new ArgumentException("Invalid entity type: " + type);
            }

            return new SecurityPermission(new SecurityEntityDto(name, type));
        }
    }
}

/*
 * Turns role entities into SecurityRole DTOs, using SecurityAdministratorRole when the entity is
 * marked as administrator. Each role gets its wall through the server factory, an optional role
 * group, users, permission groups and audit data. Permission groups are built with the role passed
 * in, so they point back at it. The full and basic paths differ only in how users are made.
 * Sub-factories are read from the shared DtoFactory on every access, not stored.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using SecurityInfrastructure.Entities;
using Security.Data.Entities;

namespace Security.Data.DtoEntityMapping.DtoFactories
{
    public class RoleDtoFactory
    {
        private readonly DtoFactory dtoFactory;
        
        /// <summary>
        /// Because these resolve lazily, DtoFactory may set its factories after this constructor
        /// has run.
        /// </summary>
        private AuditDataDtoFactory AuditDataDtoFactory => this.dtoFactory.AuditDataFactory;

        private ServerDtoFactory ServerFactory => this.dtoFactory.ServerFactory;

        private PermissionDtoFactory PermissionsFactory => this.dtoFactory.PermissionsFactory;

        public RoleDtoFactory(DtoFactory dtoFactory)
        {
            ValueGuard.ThrowIfNull(dtoFactory, nameof(dtoFactory));

            this.dtoFactory = dtoFactory;
        }

        /// <summary>
        /// ToList makes the conversion run at once and return a List.
        /// </summary>
        public IEnumerable<SecurityRole> CreateRoleDtosFrom(IEnumerable<SecurityRoleEntity> roleEntities)
        {
            return roleEntities.Select(this.CreateRoleDtoFrom).ToList();
        }

        public SecurityRole CreateRoleDtoFrom(SecurityRoleEntity roleEntity)
        {
            ValueGuard.ThrowIfNull(roleEntity, nameof(roleEntity));

            // CreateWallDtoFrom builds a fresh server DTO with all its walls and their roles, so
            // each role gets its own copy of that graph.
            var wallDto = this.ServerFactory.CreateWallDtoFrom(roleEntity.Wall);

            SecurityRole role;
            if (roleEntity.IsAdministrator)
            {
                role = new SecurityAdministratorRole(roleEntity.Name, roleEntity.Description, wallDto);
            }
            else
            {
                role = new SecurityRole(roleEntity.Name, roleEntity.Description, wallDto);
            }

            role.Id = roleEntity.Id;
            // A role without a group gets a null Group.
            role.Group = CreateRoleGroupDtoFrom(roleEntity.Group);

            // Users are built without roles, since converting their roles would call back into
            // role conversion for each user.
            var userDtos = roleEntity.Users.Select(this.dtoFactory.UserFactory.CreateUserDtoWithoutRoleInfo);

            role.Users = userDtos.ToList();


            foreach (var permissionGroup in roleEntity.PermissionGroups)
            {
                // The role is passed in so each permission group's Role refers to this DTO; the
                // role's Id is already set by this point.
                var roleDtoPermission = this.PermissionsFactory.CreateSecurityPermissionGroupDtoFrom(permissionGroup, role);
                role.AddPermissionGroup(roleDtoPermission);
            }


            role.AuditData = this.AuditDataDtoFactory.CreateAuditDataFrom(roleEntity.AuditData);

            return role;
        }

        /// <summary>
        /// Like CreateRoleDtosFrom, but users are made from name, Guid, Upn and Email only, without
        /// copying their Id.
        /// </summary>
        public IList<SecurityRole> CreateBasicRoleDtosFrom(IEnumerable<SecurityRoleEntity> roleEntities)
        {
            var dtoList = new List<SecurityRole>();
            foreach (var roleEntity in roleEntities)
            {
                var roleDto = CreateBasicSecurityRole(roleEntity);
                dtoList.Add(roleDto);
            }
            return dtoList;
        }

        private SecurityRole CreateBasicSecurityRole(SecurityRoleEntity roleEntity)
        {
            ValueGuard.ThrowIfNull(roleEntity, nameof(roleEntity));

            var wallDto = this.ServerFactory.CreateWallDtoFrom(roleEntity.Wall);

            SecurityRole role;
            if (roleEntity.IsAdministrator)
            {
                role = new SecurityAdministratorRole(roleEntity.Name, roleEntity.Description, wallDto);
            }
            else
            {
                role = new SecurityRole(roleEntity.Name, roleEntity.Description, wallDto);
            }

            role.Id = roleEntity.Id;
            role.Group = CreateRoleGroupDtoFrom(roleEntity.Group);

            // The user factory's Create gets only these four values, so the user DTOs carry no Id
            // or roles.
            var userDtos = roleEntity.Users.Select(userEntity => this.dtoFactory.UserFactory.Create(userEntity.Name,
                    userEntity.Guid, userEntity.Upn, userEntity.Email));

            role.Users = userDtos.ToList();


            foreach (var permissionGroup in roleEntity.PermissionGroups)
            {
                var roleDtoPermission = this.PermissionsFactory.CreateSecurityPermissionGroupDtoFrom(permissionGroup, role);
                role.AddPermissionGroup(roleDtoPermission);
            }


            role.AuditData = this.AuditDataDtoFactory.CreateAuditDataFrom(roleEntity.AuditData);

            return role;
        }

        /// <summary>
        /// Returns null for a missing group, so a role may legitimately have no Group.
        /// </summary>
        private SecurityRoleGroup CreateRoleGroupDtoFrom(SecurityRoleGroupEntity groupEntity)
        {
            if (groupEntity == null)
            {
                return null;
            }

            return new SecurityRoleGroup(groupEntity.Name) { Id = groupEntity.Id };
        }
    }
}

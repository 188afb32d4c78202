using System;
using System.Linq;
using Core.Utility;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Factories;
using Security.Data.Entities;

namespace Security.Data.DtoEntityMapping.DtoFactories
{
    public class UserDtoFactory : ISecurityUserFactory
    {
        private readonly ISecurityUserFactory securityUserFactory;
        private readonly RoleDtoFactory roleFactory;

        public UserDtoFactory(ISecurityUserFactory securityUserFactory, RoleDtoFactory roleFactory)
        {
            ValueGuard.ThrowIfNull(securityUserFactory, nameof(securityUserFactory));
            ValueGuard.ThrowIfNull(roleFactory, nameof(roleFactory));

            this.securityUserFactory = securityUserFactory;
            this.roleFactory = roleFactory;
        }

        public SecurityUser Create(string name, string userGuid, string userPrincipleName, string email)
        {
            return this.securityUserFactory.Create(name, userGuid, userPrincipleName, email);
        }

        public SecurityUser CreateDtoFrom(SecurityUserEntity userEntity)
        {
            var user = this.Create(userEntity.Name, userEntity.Guid, userEntity.Upn, userEntity.Email);
            user.Id = userEntity.Id;
            user.Roles = this.roleFactory.CreateRoleDtosFrom(userEntity.Roles).ToList();
            return user;
        }

        /// <summary>
        ///     This function is used when we need the dto back for further
        ///     use and can able to access the attached roles for any kind of purpose,
        ///     checking validation etc.
        /// </summary>
        /// <param name="userEntity">The entity to be converted.</param>
        public SecurityUser CreateUserDtoWithBasicRoleInfo(SecurityUserEntity userEntity)
        {
            ValueGuard.ThrowIfNull(userEntity, nameof(userEntity));

            var dtoUser = this.CreateUserDtoWithoutRoleInfo(userEntity);
            dtoUser.Roles = this.roleFactory.CreateBasicRoleDtosFrom(userEntity.Roles);
            return dtoUser;
        }


        /// <summary>
        ///     This function is used simply when we want to return the dto back to the user using as a reply or a response,
        ///     as this function helps to create the user dto with the basic additional information removed,
        ///     so that it helps when filtering or searching.
        /// </summary>
        /// <param name="userEntity">The entity to be converted.</param>
        public SecurityUser CreateUserDtoWithoutRoleInfo(SecurityUserEntity userEntity)
        {
            ValueGuard.ThrowIfNull(userEntity, nameof(userEntity));

            var dtoUser = this.Create(userEntity.Name, userEntity.Guid, userEntity.Upn, userEntity.Email);

            dtoUser.Id = userEntity.Id;
            return dtoUser;
        }
    }
}

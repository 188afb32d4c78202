/*
 * Copies a user DTO's name, guid, UPN and email into a new user entity; no id is carried over and
 * no session is used.
 */
using Security.Data.Entities;
using SecurityInfrastructure.Entities;

namespace Security.Data.DtoEntityMapping.EntityFactories
{
    public class UserEntityFactory
    {
        public SecurityUserEntity Create(SecurityUser userDto)
        {
            var userEntity = new SecurityUserEntity(
                userDto.Name,
                userDto.Guid,
                userDto.Upn,
                userDto.Email);
            return userEntity;
        }
    }
}

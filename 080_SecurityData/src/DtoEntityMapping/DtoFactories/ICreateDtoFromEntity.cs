/*
 * Turns one SecurityEntity into an IEntityDto through a single factory method.
 */
using Security.Data.Entities;
using SecurityInfrastructure.Entities;

namespace Security.Data.DtoEntityMapping.DtoFactories
{
    public interface ICreateDtoFromEntity
    {
        IEntityDto CreateDtoFromEntity (SecurityEntity entity);
    }
}

/*
 * Registers two-way AutoMapper maps between the client's WallServer DTOs and the server interface
 * models, enums and primitives. These cover source properties, cropping, sizes and rectangles.
 * Initialise configures the static Mapper and then validates it, so it must run before any
 * Mapper.Map call that uses these types.
 */
using AutoMapper;
using ClientDtos = Client.ServiceReference.WebAPI.WallServer;
using InterfaceModels = Server.WebAPI.Interface.Models;
using InterfaceEnums = Server.WebAPI.Interface.Models.Enums;
using InterfacePrimitives = Server.WebAPI.Interface.Models.Primitives;
using InterfaceSourceProperties = Server.WebAPI.Interface.Models.SourceProperties.DtoExtensions;

namespace Client.ServiceReference.Infrastructure
{
    public static class AutoMapperConfiguration
    {
        public static void Initialise()
        {
            // Every map is declared inside this one lambda, because the static Mapper receives its
            // whole configuration in a single Initialize call.
            Mapper.Initialize(cfg =>
            {
                // ReverseMap adds the opposite direction as well. Each line therefore allows
                // mapping both from client to interface and from interface to client.
                cfg.CreateMap<ClientDtos.SourcePropertiesDto, InterfaceSourceProperties.SourcePropertiesDto>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyGroupDto, InterfaceSourceProperties.SourcePropertyGroupDto>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyGroupType, InterfaceEnums.SourcePropertyGroupType>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyIcon, InterfaceEnums.SourcePropertyIcon>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyType, InterfaceEnums.SourcePropertyType>().ReverseMap();
                cfg.CreateMap<ClientDtos.CroppingState, InterfaceEnums.CroppingState>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyValueType, InterfaceEnums.SourcePropertyValueType>().ReverseMap();
                // Nested DTO and enum types used by the property DTOs need their own maps in this
                // list. Without them, mapping or validating the containing types fails.
                cfg.CreateMap<ClientDtos.SourcePropertyDto, InterfaceModels.SourcePropertyDto>().ReverseMap();
                cfg.CreateMap<ClientDtos.SizeDto, InterfacePrimitives.SizeDto>().ReverseMap();
                cfg.CreateMap<ClientDtos.RectangleDto, InterfacePrimitives.RectangleDto>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyCroppingDto, InterfaceSourceProperties.SourcePropertyCroppingDto>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyEnumItemDto, InterfaceSourceProperties.SourcePropertyEnumItemDto>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyEnumDto, InterfaceSourceProperties.SourcePropertyEnumDto>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyIconDto, InterfaceSourceProperties.SourcePropertyIconDto>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyRangeDto, InterfaceSourceProperties.SourcePropertyRangeDto>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyTwoStateDto, InterfaceModels.SourcePropertyTwoStateDto>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyAuthenticationDto, InterfaceSourceProperties.SourcePropertyAuthenticationDto>().ReverseMap();
                cfg.CreateMap<ClientDtos.SourcePropertyEncryptionDto, InterfaceSourceProperties.SourcePropertyEncryptionDto>().ReverseMap();
            });
            // Throws an AutoMapper configuration exception if a destination member of a map has no
            // matching source. A property added to one side only is therefore caught when
            // Initialise runs, instead of quietly staying at its default.
            Mapper.Configuration.AssertConfigurationIsValid();
        }
    }
}

/*
 * Builds an OpenLayoutInfo summary from a LayoutInformationDto. It takes the layout name, the
 * local and dirty flags and the client wall instance id. It does not touch the template data that
 * LayoutTranslator reads from the same DTO type.
 */
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public class OpenLayoutDtoTranslator : IOpenLayoutDtoTranslator
    {
        public OpenLayoutInfo Translate(LayoutInformationDto layoutInformationDto)
        {
            return new OpenLayoutInfo
                   {
                       LayoutName = layoutInformationDto.LayoutName,
                       IsLocalLayout = layoutInformationDto.IsLocalLayout,
                       IsDirty = layoutInformationDto.IsDirty,
                       ClientWallInstanceId = layoutInformationDto.ClientWallInstanceId
                   };
        }
    }
}

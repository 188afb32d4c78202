/*
 * Builds a display-group DTO from the id, the name and the desktop-relative rectangle.
 * ServerTopologyTranslator uses it once for each group.
 */
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models;
using DesktopServer.WebAPI.Interface.Models.Primitives;

namespace DesktopServer.WebAPI.Translators
{
    public class DisplayGroupTranslator : IDisplayGroupTranslator
    {
        /// <summary>
        /// A null group throws NullReferenceException. WallTranslator keeps its own copy of this
        /// mapping that returns null instead.
        /// </summary>
        public DisplayGroupDto TranslateDisplayGroupToDto(DisplayGroup displayGroup)
        {
            return new DisplayGroupDto
            {
                Id = displayGroup.Id,
                Name = displayGroup.Name,
                RelativeDesktopLocation = new RectangleDto(displayGroup.RelativeDesktopLocation),
            };
        }
    }
}

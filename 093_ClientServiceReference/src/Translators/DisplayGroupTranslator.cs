/*
 * Converts display groups between the desktop server DTO and the client DisplayGroup model.
 * Inbound, the group's relative desktop location becomes a System.Drawing.Rectangle, optionally
 * shifted by a desktop offset. Outbound, only Id and Name are sent back.
 */
using Core.Utility;
using System.Drawing;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Translators
{
    public class DisplayGroupTranslator : IDisplayGroupTranslator
    {
        public DisplayGroup TranslateDtoToDisplayGroup(DisplayGroupDto displayGroupDto)
        {
            ValueGuard.ThrowIfNull(displayGroupDto, nameof(displayGroupDto));

            // A missing RelativeDesktopLocation yields an empty Rectangle (0, 0, 0, 0) rather than
            // null.
            return new DisplayGroup
            {
                Id = displayGroupDto.Id,
                Name = displayGroupDto.Name,
                RelativeDesktopLocation = displayGroupDto.RelativeDesktopLocation == null ? new Rectangle() : new Rectangle(displayGroupDto.RelativeDesktopLocation.X,
                    displayGroupDto.RelativeDesktopLocation.Y, displayGroupDto.RelativeDesktopLocation.Width,
                    displayGroupDto.RelativeDesktopLocation.Height)
            };
        }

        /// <summary>
        /// Same mapping, but the location is moved into the offset's coordinate space: a location
        /// at (100, 50) with offset (40, 10) gives (60, 40), while width and height stay unchanged.
        /// </summary>
        public DisplayGroup TranslateDtoToDisplayGroup(DisplayGroupDto displayGroupDto, Point desktopOffset)
        {
            ValueGuard.ThrowIfNull(displayGroupDto, nameof(displayGroupDto));

            return new DisplayGroup
            {
                Id = displayGroupDto.Id,
                Name = displayGroupDto.Name,
                RelativeDesktopLocation = displayGroupDto.RelativeDesktopLocation == null ? new Rectangle() : new Rectangle(displayGroupDto.RelativeDesktopLocation.X- desktopOffset.X,
                    displayGroupDto.RelativeDesktopLocation.Y- desktopOffset.Y, displayGroupDto.RelativeDesktopLocation.Width,
                    displayGroupDto.RelativeDesktopLocation.Height)
            };
        }

        public DisplayGroupDto TranslateDisplayGroupToDto(DisplayGroup displayGroup)
        {
            // Unlike the inbound methods, a null group maps to a null DTO instead of throwing, and
            // the location is not carried over.
            if (displayGroup == null) { return null; }

            return new DisplayGroupDto
            {
                Id = displayGroup.Id,
                Name = displayGroup.Name
            };
        }
    }
}

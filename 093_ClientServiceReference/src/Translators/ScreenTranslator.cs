/*
 * Converts a desktop-server screen DTO into a domain Screen, shifting its desktop position by the
 * given offset.
 */
using System.Drawing;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;

namespace Client.ServiceReference.Translators
{
    public class ScreenTranslator : IScreenTranslator
    {
        /// <summary>
        /// The desktop rectangle is rebased by subtracting the offset. With an offset of (-1920,
        /// 0), a screen at X -1920 becomes X 0. The group-relative position is not shifted.
        /// </summary>
        public Screen TranslateDtoToScreen(ScreenDto screenDto, Point desktopOffset)
        {
            return new Screen
            {
                RelativeDesktopLocation = new Rectangle(screenDto.RelativeDesktopLocation.X - desktopOffset.X, screenDto.RelativeDesktopLocation.Y - desktopOffset.Y, screenDto.RelativeDesktopLocation.Width, screenDto.RelativeDesktopLocation.Height),
                RelativeGroupLocation = new Rectangle(screenDto.RelativeGroupLocation.X, screenDto.RelativeGroupLocation.Y, screenDto.RelativeDesktopLocation.Width, screenDto.RelativeDesktopLocation.Height),
                DisplayControlState = screenDto.DisplayControlState,
                Id = screenDto.Id,
            };
        }
    }
}

using Client.Domain.Models;
using Client.ServiceReference.WebAPI.DesktopServer;
using System.Drawing;

namespace Client.ServiceReference.Translators
{
    public interface IScreenTranslator
    {
        /// <summary>
        /// Translates a DTO to a S.
        /// </summary>
        /// <param name="screenDto">Screen DTO</param>
        /// <param name="desktopOffset">Desktop offset Point</param>
        /// <returns>screen domain model</returns>
        Screen TranslateDtoToScreen(ScreenDto screenDto, Point desktopOffset);
    }
}

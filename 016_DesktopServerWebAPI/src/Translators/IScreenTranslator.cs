/*
 * Contract mapping a Screen domain model to the ScreenDto used in API responses.
 */
using DesktopServer.Domain.Models;
using DesktopServer.WebAPI.Interface.Models;

namespace DesktopServer.WebAPI.Translators
{
    public interface IScreenTranslator
    {
        ScreenDto TranslateScreenToDto(Screen screen);
    }
}

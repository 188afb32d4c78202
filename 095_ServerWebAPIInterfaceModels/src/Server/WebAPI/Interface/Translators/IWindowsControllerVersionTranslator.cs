/*
 * Maps an OpenWindowRequest onto OpenWindowRequestV2, and conversion runs only toward V2.
 */
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Interface.Models.Requests.V2;

namespace Server.WebAPI.Interface.Translators
{
    public interface IWindowsControllerVersionTranslator
    {
        OpenWindowRequestV2 ConvertOpenWindowRequestV2(OpenWindowRequest request);
    }
}

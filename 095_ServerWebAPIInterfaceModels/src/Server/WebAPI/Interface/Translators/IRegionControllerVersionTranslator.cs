/*
 * Maps a NewRegionSourcesRequest onto its V2 counterpart, and conversion runs only from the older
 * form toward V2.
 */
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Interface.Models.Requests.V2;

namespace Server.WebAPI.Interface.Translators
{
    public interface IRegionControllerVersionTranslator
    {
        NewRegionSourcesRequestV2 ConvertNewRegionSourcesRequestV2(NewRegionSourcesRequest request);
    }
}

/*
 * Upgrades a version-one region sources request, which lists bare source ids, into the version-two
 * form, which wraps each id in a SourceOpenParamsDto.
 */
using System.Collections.Generic;

using Server.WebAPI.Interface.Models.Dto;
using Server.WebAPI.Interface.Models.Requests;
using Server.WebAPI.Interface.Models.Requests.V2;

namespace Server.WebAPI.Interface.Translators
{
    public class RegionControllerVersionTranslator : IRegionControllerVersionTranslator
    {
        public NewRegionSourcesRequestV2 ConvertNewRegionSourcesRequestV2(
            NewRegionSourcesRequest request)
        {
            var newSourceRequestV2 = new NewRegionSourcesRequestV2
                                     {
                                         WindowHandle = request.WindowHandle,
                                         TemplateCellId = request.TemplateCellId,
                                         Sources = new List<SourceOpenParamsDto>()
                                     };

            // Each id gets its own entry in the original order, duplicates included, with only
            // SourceId assigned and no Sqx parameters. An empty list yields empty Sources, and a
            // null SourceIds throws NullReferenceException at the foreach.
            foreach (var sourceId in request.SourceIds)
            {
                newSourceRequestV2.Sources.Add(new SourceOpenParamsDto()
                                               {
                                                   SourceId = sourceId
                                               });
            }

            return newSourceRequestV2;
        }
    }
}

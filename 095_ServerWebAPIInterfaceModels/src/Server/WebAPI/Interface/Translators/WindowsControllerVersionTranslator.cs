/*
 * Converts a version-one open-window request into an OpenWindowRequestV2, copying placement flags,
 * location and template cell unchanged and turning each source definition id into its own source
 * entry.
 */
using System.Collections.Generic;
using Server.WebAPI.Interface.Models;
using Server.WebAPI.Interface.Models.Dto;
using Server.WebAPI.Interface.Models.Requests.V2;

namespace Server.WebAPI.Interface.Translators
{
    public class WindowsControllerVersionTranslator : IWindowsControllerVersionTranslator
    {
        public OpenWindowRequestV2 ConvertOpenWindowRequestV2(Models.Requests.OpenWindowRequest request)
        {
            var requestV2 = new OpenWindowRequestV2
            {
                CommandLineWindowNumber = request.CommandLineWindowNumber,
                IsAnchored = request.IsAnchored,
                IsMaximised = request.IsMaximised,
                IsTransparent = request.IsTransparent,
                
                Location = request.Location,
                ShowBorders = request.ShowBorders,
                TemplateCell = request.TemplateCell,

                Sources = new List<SourceOpenParamsDto>()
            };

            // SourceDefinitionIds order is kept; an empty list gives a request with no sources,
            // and a null one throws in the foreach.
            foreach (var sourceDefinitionId in request.SourceDefinitionIds)
            {
                requestV2.Sources.Add(new SourceOpenParamsDto { SourceId = sourceDefinitionId });
            }

            return requestV2;
        }
        
    }
}

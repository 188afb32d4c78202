/*
 * Turns a local layout DTO into a Layout by trying the current XML format first, then handing the
 * same XML and name to the legacy converter if that yields null.
 */
using Server.Core.Interface.Models;
using Server.Data.Translators;
using Server.Domain.Models.Layouts;
using Server.Service.WallController.Operations.Layouts.Interfaces;
using Server.WebAPI.Interface.Models;

namespace Server.Service.WallController.Operations.Layouts {
    public class ReadLayoutService : IReadLayoutService {
        private readonly ILayoutSerialisationService layoutSerialisationService;
        private readonly ILegacyLayoutService legacyLayoutService;

        public ReadLayoutService(ILayoutSerialisationService layoutSerialisationService, ILegacyLayoutService legacyLayoutService)
        {
            this.legacyLayoutService = legacyLayoutService;
            this.layoutSerialisationService = layoutSerialisationService;
        }

        public Layout ReadLayout(LocalLayoutDto layoutDto) {
            var layout = layoutSerialisationService.DeserializeLayoutFromXml(layoutDto.Xml);
            // Only a null result triggers the fallback; an exception from the current-format
            // parser is not caught here.
            if (layout is null) {
                layout = legacyLayoutService.TryDeserialiseLegacyLayout(layoutDto.Xml, layoutDto.LayoutName);
            }
            // Can still be null when neither the current nor the legacy formats recognise the XML.
            return layout;
        }
    }

    public interface IReadLayoutService

    {
        Layout ReadLayout(LocalLayoutDto layoutDto);
    }
}

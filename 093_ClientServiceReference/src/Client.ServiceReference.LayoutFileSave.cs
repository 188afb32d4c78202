/*
 * Pairs a layout information DTO from the wall server API with a full local file path.
 */
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference
{
    public class ExportLayoutSave
    {
        public string FullLocalFilepath { get; set; }
        public LayoutInformationDto LayoutInformation { get; set; }
    }
}

using System.Drawing;
using Server.Service.WallController.Interface.Interfaces;

namespace Server.Service.WallController.Interface.Models
{
    public class NewWindowRequest : INewWindowRequest, ILocationWindowRequest
    {
        public int CommandLineWindowNumber { get; set; }

        public bool IsAnchored { get; set; }

        public bool IsMaximised { get; set; }

        public bool IsTransparent { get; set; }

        public bool ShowBorders { get; set; }

        public string TemplateCell { get; set; }

        public Rectangle Location { get; set; }
    }
}

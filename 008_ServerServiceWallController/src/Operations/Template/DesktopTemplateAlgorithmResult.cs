/*
 * Plain data holder that pairs a display window with a positioned template cell, an intersection
 * percentage and a best-match flag.
 */
using Server.Domain.Models.Templates;
using Server.Service.WallController.Interface.DisplayWindow;

namespace Server.Service.WallController.Operations.Template
{
    public class DesktopTemplateAlgorithmResult
    {
        public double IntersectionWindowPercentage { get; set; }

        public IPositionalTemplateCell TargetTemplateCell { get; set; }

        public IDisplayWindow DisplayWindow { get; set; }

        public bool IsBestCellMatch { get; set; }
    }
}

/*
 * Keeps the desktop's active template together with the positioned cells computed from it. It
 * starts with the blank template and no cells. Setting a template first runs it through the
 * coordinate converter and only then records it, so if the converter throws, the previous template
 * and cells stay in place. Lookups by cell name search only the cells from the last successful
 * set.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Utility;
using Server.Domain.Models.Templates;

namespace Server.Service.WallController.Operations.Template
{
    public class ActiveDesktopTemplateService : IActiveDesktopTemplateService
    {
        private readonly ITemplateToWindowCoordinateConverter templateToWindowCoordinateConverter;

        public ActiveDesktopTemplateService(
            ITemplateToWindowCoordinateConverter templateToWindowCoordinateConverter)
        {
            this.templateToWindowCoordinateConverter = templateToWindowCoordinateConverter;
            this.ActiveDesktopTemplate = Domain.Models.Templates.Template.Blank;
            this.PositionalTemplateCells = new List<IPositionalTemplateCell>();
        }

        public Domain.Models.Templates.Template ActiveDesktopTemplate { get; private set; }

        public IEnumerable<IPositionalTemplateCell> PositionalTemplateCells { get; private set; }

        public IEnumerable<IPositionalTemplateCell> SetActiveDesktopTemplate(Domain.Models.Templates.Template template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));

            // The cells are computed before ActiveDesktopTemplate is assigned, so the two
            // properties never describe different templates after a failed conversion.
            PositionalTemplateCells = this.templateToWindowCoordinateConverter.GenerateListOfWindowRectsFromTemplate(template);

            ActiveDesktopTemplate = template;

            return PositionalTemplateCells;
        }

        public IPositionalTemplateCell GetPositionalTemplateCellForTemplateCellName(string templateCellName)
        {
            ValueGuard.ThrowIfNullEmptyOrWhitespace(templateCellName, nameof(templateCellName));

            // Returns null when no cell has this exact, case-sensitive name; if names repeat, the
            // first cell in converter order wins.
            return this.PositionalTemplateCells.FirstOrDefault(p => p.TemplateCellName == templateCellName);
        }
    }
}

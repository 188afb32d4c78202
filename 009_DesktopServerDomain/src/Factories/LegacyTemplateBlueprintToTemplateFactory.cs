/*
 * Converts a legacy TemplateBlueprint into a new Template. The blueprint's grid size and cells are
 * copied into fresh objects, so the result does not share a cell list with the blueprint. Each
 * legacy cell becomes a WindowTemplateCell with its position and spans.
 */
using Core.Utility;
using DesktopServer.Domain.Models.Legacy;
using Server.Domain.Models.Templates;
using System.Collections.Generic;
using ITemplateCell = DesktopServer.Domain.Models.Legacy.ITemplateCell;

namespace DesktopServer.Domain.Factories
{
    public class LegacyTemplateBlueprintToTemplateFactory : ILegacyTemplateBlueprintToTemplateFactory
    {
        public Template TemplateBlueprintToTemplate(TemplateBlueprint legacyTemplateBlueprint)
        {
            // The null check runs before any property of the blueprint is read.
            ValueGuard.ThrowIfNull(legacyTemplateBlueprint, nameof(legacyTemplateBlueprint));

            // Name comes from InternalName, not FriendlyName. IsReadOnlyDefaultTemplate is always
            // false, whatever the blueprint's ReadOnly flag says.
            var template = new Template
            {
                Cells = new List<Server.Domain.Models.Templates.ITemplateCell>(),
                Name = legacyTemplateBlueprint.InternalName,
                TotalColumns = legacyTemplateBlueprint.TotalColumns,
                TotalRows = legacyTemplateBlueprint.TotalRows,
                IsReadOnlyDefaultTemplate = false
            };

            // Cells are added in the blueprint's list order. Only Row, Column, ColumnSpan and
            // RowSpan are copied, so a cell's Rotation is not carried into the template.
            legacyTemplateBlueprint.Cells.ForEach(x => template.Cells.Add(new WindowTemplateCell()
            {
                Row = x.Row,
                Column = x.Column,
                ColumnSpan = x.ColumnSpan,
                RowSpan = x.RowSpan
            }));

            return template;
        }
    }
}

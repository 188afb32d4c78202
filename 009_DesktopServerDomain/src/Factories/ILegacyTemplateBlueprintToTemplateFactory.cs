/*
 * Contract for turning a legacy TemplateBlueprint into the Template model from
 * Server.Domain.Models.Templates.
 */
using DesktopServer.Domain.Models.Legacy;
using Server.Domain.Models.Templates;

namespace DesktopServer.Domain.Factories
{
    public interface ILegacyTemplateBlueprintToTemplateFactory
    {
        Template TemplateBlueprintToTemplate(TemplateBlueprint legacyTemplateBlueprint);
    }
}

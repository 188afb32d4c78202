/*
 * Two-way mapping between the Template domain model and the TemplateDto used by the Web API.
 */
using Server.Domain.Models.Templates;
using Server.WebAPI.Interface.Models;

namespace Server.WebAPI.Translators
{
    public interface ITemplateTranslator
    {
        TemplateDto TranslateTemplateToTemplateDto(Template template);

        Template TranslateTemplateDtoToTemplate(TemplateDto templateDto);
    }
}

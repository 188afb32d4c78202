/*
 * Converts domain client templates to wall server template DTOs and back, with one method per
 * direction.
 */
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public interface IClientTemplateDtoTranslator
    {
        TemplateDto TranslateClientTemplateToTemplateDto(ClientTemplate template);

        ClientTemplate TranslateTemplateDtoToClientTemplate(TemplateDto templateDto);
    }
}

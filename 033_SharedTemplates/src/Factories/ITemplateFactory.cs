/*
 * Contract for turning a stored TemplateData record into a domain Template.
 */
using Server.Domain.Models.Templates;
using Shared.Templates.Models;

namespace Shared.Templates.Factories
{
    public interface ITemplateFactory
    {
        Template TemplateFromTemplateData(TemplateData template);
    }
}

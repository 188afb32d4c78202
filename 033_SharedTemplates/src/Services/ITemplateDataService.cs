/*
 * Domain-level storage contract for templates: load all, save new, replace, delete and find by
 * Guid. All of these are asynchronous and work on Template objects rather than stored records.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Server.Domain.Models.Templates;

namespace Shared.Templates.Services
{
    public interface ITemplateDataService
    {
        Task<List<Template>> GetAllTemplatesAsync();

        Task<Template> SaveNewTemplateAsync(Template template);

        Task UpdateExistingTemplateAsync(Template template);

        Task DeleteTemplateAsync(Template template);

        Task<Template> FindTemplateByIdAsync(System.Guid templateId);
    }
}

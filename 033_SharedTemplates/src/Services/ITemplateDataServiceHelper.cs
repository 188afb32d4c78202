/*
 * Low-level storage contract on TemplateData records. Lookups return lists because several records
 * can share an id or name, and deletion takes the record's string document id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Shared.Templates.Models;

namespace Shared.Templates.Services
{
    public interface ITemplateDataServiceHelper
    {
        Task<List<TemplateData>> GetTemplateDataById(System.Guid templateId);
        Task<List<TemplateData>> GetTemplateDataByName(string name);
        Task<List<TemplateData>> GetAllTemplateData();

        Task WriteTemplate(TemplateData templateData);
        Task DeleteTemplate(string templateId);
    }
}

/*
 * Contract with one asynchronous operation that adds a given Template.
 */
using System.Threading.Tasks;
using Server.Domain.Models.Templates;

namespace Shared.Templates.Repositories
{
    public interface ITemplateImportService
    {
        Task AddTemplateAsync(Template addedTemplate);
    }
}

using System.Threading.Tasks;
using Server.Core.Interface.Repositories;
using Server.Domain.Models.Templates;

namespace Server.Core.Repositories
{
    /// <summary>
    /// The wall template repository as the template service edits it.
    /// </summary>
    public interface IWallTemplateEditableRepository : IWallTemplateRepository
    {
        Task AddTemplateAsync(Template template);

        Task DeleteTemplateAsync(Template template);

        Task UpdateTemplateAsync(Template template);
    }
}

using System;
using System.Threading.Tasks;
using Server.Domain.Models.Templates;

namespace Server.Core.Services
{
    [Obsolete]
    public interface IWallTemplateCallbackService
    {
        void Initialise();

        Task TemplateAddedAsync(Template templateAdded);

        Task TemplateDeletedAsync(Template templateDeleted);

        Task TemplateUpdatedAsync(Template templateUpdated);
    }
}

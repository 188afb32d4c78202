using System;
using System.Linq;
using System.Threading.Tasks;
using DesktopServer.Core.Interface.Services;
using DesktopServer.WebAPI.Interface.Services;
using Server.Domain.Models.Templates;
using Shared.Templates.Exceptions;
using Shared.Templates.Repositories;
using Shared.Templates.Services;

namespace DesktopServer.Core.Services
{
    /// <summary>
    /// The templates that all walls share: a template that one wall adds, changes or deletes is taken into the list, and
    /// the other walls are told of it through the internal callback hub
    /// </summary>
    public class GlobalTemplateService : BaseTemplateRepository, IGlobalTemplateService, ITemplateRepository, ITemplateImportService
    {
        private readonly IInternalCallbackHubService internalCallbackHubService;

        public GlobalTemplateService(ITemplateDataService templateDataService, IInternalCallbackHubService internalCallbackHubService)
            : base(templateDataService)
        {
            this.internalCallbackHubService = internalCallbackHubService;
        }

        public async Task AddTemplateByIdAsync(Guid templateId)
        {
            AddTemplate(await FindTemplateAsync(templateId));
            await internalCallbackHubService.TemplateAddedAsync(templateId);
        }

        public async Task DeleteTemplateByIdAsync(Guid templateId)
        {
            DeleteTemplate(Templates.FirstOrDefault(t => t.Id == templateId) ?? throw new TemplateNotFoundException(templateId));
            await internalCallbackHubService.TemplateDeletedAsync(templateId);
        }

        public async Task UpdateTemplateByIdAsync(Guid templateId)
        {
            UpdateTemplate(await FindTemplateAsync(templateId));
            await internalCallbackHubService.TemplateUpdatedAsync(templateId);
        }

        public async Task AddTemplateAsync(Template addedTemplate)
        {
            var savedTemplate = await TemplateDataService.SaveNewTemplateAsync(addedTemplate);
            AddTemplate(savedTemplate);
            await internalCallbackHubService.TemplateAddedAsync(savedTemplate.Id, false);
        }

        private async Task<Template> FindTemplateAsync(Guid templateId)
        {
            return await TemplateDataService.FindTemplateByIdAsync(templateId) ?? throw new TemplateNotFoundException(templateId);
        }
    }
}

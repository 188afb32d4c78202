/*
 * Keeps a wall's templates in step across three places: the template data store, the in-memory
 * repository, and the desktop server client. Local add and delete first write to the store, then
 * update the repository, then notify the desktop server. Local update changes the repository
 * before the store. The "ByAnotherWall" methods only bring the repository up to date. They never
 * write to the store or notify the desktop server. Add and update re-read the template from the
 * store by id. Delete looks it up in the repository. Initialise must run before any method that
 * notifies the desktop server.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Utility;
using Server.Core.Interface.Services;
using Server.Core.Repositories;
using Server.Domain.Models.Templates;
using Server.ServiceReference;
using Shared.Templates.Exceptions;
using Shared.Templates.Services;

namespace Server.Core.Services
{
    public class WallTemplateService : IWallTemplateService
    {
        private readonly ITemplateDataService templateDataService;
        private readonly IWallTemplateEditableRepository wallTemplateRepository;
        private readonly Func<IDesktopServerClient> desktopServerClientFunc;
        private IDesktopServerClient desktopServerClient;

        public WallTemplateService(Func<IDesktopServerClient> desktopServerClientFunc,
                                   IWallTemplateEditableRepository wallTemplateRepository,
                                   ITemplateDataService templateDataService)
        {
            this.templateDataService = templateDataService;
            this.wallTemplateRepository = wallTemplateRepository;
            this.desktopServerClientFunc = desktopServerClientFunc;
        }

        public void Initialise()
        {
            // Until this runs, desktopServerClient is null. AddTemplateAsync, DeleteTemplateAsync
            // and UpdateTemplateAsync all use it.
            desktopServerClient = desktopServerClientFunc();
        }

        public async Task AddTemplateAsync(Template addedTemplate)
        {
            ValueGuard.ThrowIfNull(addedTemplate, nameof(addedTemplate));

            // If saving fails, the exception stops the method before the repository or the desktop
            // server are touched.
            await templateDataService.SaveNewTemplateAsync(addedTemplate);
            await wallTemplateRepository.AddTemplateAsync(addedTemplate);
            await desktopServerClient.ProcessAddedTemplateAsync(addedTemplate.Id);
        }

        public async Task TemplateAddedByAnotherWallAsync(Guid templateId)
        {
            // The data store is the source of truth for changes made elsewhere. A missing id
            // results in TemplateNotFoundException, and the repository is left unchanged.
            var newTemplate = await templateDataService.FindTemplateByIdAsync(templateId);
            if (newTemplate == null)
            {
                throw new TemplateNotFoundException(templateId);
            }

            await wallTemplateRepository.AddTemplateAsync(newTemplate);
        }

        public async Task DeleteTemplateAsync(Template deletedTemplate)
        {
            await templateDataService.DeleteTemplateAsync(deletedTemplate);
            await wallTemplateRepository.DeleteTemplateAsync(deletedTemplate);
            await desktopServerClient.ProcessDeletedTemplateAsync(deletedTemplate.Id);
        }

        public async Task TemplateDeletedByAnotherWallAsync(Guid templateId)
        {
            // The id is looked up in the repository, not the store, so the repository's own
            // instance is the one deleted. An id this wall does not hold throws
            // TemplateNotFoundException.
            var templateToDelete = wallTemplateRepository.Templates.FirstOrDefault(x => x.Id.Equals(templateId));
            if (templateToDelete == null)
            {
                throw new TemplateNotFoundException(templateId);
            }

            await wallTemplateRepository.DeleteTemplateAsync(templateToDelete);
        }

        public async Task DeleteTemplateByNameAsync(string templateName)
        {
            // string.Equals here is an ordinal, case-sensitive comparison, and the first match
            // wins. For example, "Main" does not match a template named "main".
            var templateToDelete = wallTemplateRepository.Templates.FirstOrDefault(x => x.Name.Equals(templateName));
            if (templateToDelete == null)
            {
                throw new TemplateNotFoundException(templateName);
            }

            // Goes through the full local delete path, so the store, the repository and the
            // desktop server are all updated.
            await DeleteTemplateAsync(templateToDelete);
        }

        public async Task UpdateTemplateAsync(Template updatedTemplate)
        {
            ValueGuard.ThrowIfNull(updatedTemplate, nameof(updatedTemplate));

            // Here the repository is updated before the store, the reverse of add and delete. A
            // store failure therefore leaves the repository already changed.
            await wallTemplateRepository.UpdateTemplateAsync(updatedTemplate);
            await templateDataService.UpdateExistingTemplateAsync(updatedTemplate);
            await desktopServerClient.ProcessUpdatedTemplateAsync(updatedTemplate.Id);
        }

        public async Task TemplateUpdatedByAnotherWallAsync(Guid templateId)
        {
            var updatedTemplate = await templateDataService.FindTemplateByIdAsync(templateId);
            if (updatedTemplate == null)
            {
                throw new TemplateNotFoundException(templateId);
            }

            await wallTemplateRepository.UpdateTemplateAsync(updatedTemplate);
        }
    }
}

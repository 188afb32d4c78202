/*
 * Reads and writes stored wall templates. Reads come straight from the template repository. Writes
 * go to the wall template service after null or empty argument checks.
 */
using Core.Utility;
using Server.Core.Interface.Repositories;
using Server.Core.Interface.Services;
using Server.Domain.Models.Templates;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Server.Service.WallController.Services
{
    public class TemplateReadWriteOperation : ITemplateReadWriteOperation
    {
        private readonly IWallTemplateRepository templateRepository;
        private readonly IWallTemplateService wallTemplateService;

        public TemplateReadWriteOperation(
            IWallTemplateRepository templateRepository,
            IWallTemplateService wallTemplateService)
        {
            this.wallTemplateService = wallTemplateService;
            this.templateRepository = templateRepository;
        }

        public bool DoesTemplateFileExist(string templateName)
        {
            // Checks the repository's Templates by exact, case-sensitive name equality. It returns
            // true if any template has that name.
            return templateRepository.Templates.FirstOrDefault(x => x.Name.Equals(templateName)) != null;
        }

        public async Task SaveTemplateAsync(Template template)
        {
            ValueGuard.ThrowIfNull(template, nameof(template));
            await wallTemplateService.AddTemplateAsync(template);
        }

        public List<Template> ReadTemplates()
        {
            // Returns a new list each time, so adding to or removing from it does not change the
            // repository's collection.
            return templateRepository.Templates.ToList();
        }

        public async Task DeleteTemplateByNameAsync(string templateName)
        {
            // A null or empty name is rejected before the service is called. Deletion is by name,
            // not by Id.
            ValueGuard.ThrowIfNullOrEmpty(templateName, nameof(templateName));
            await wallTemplateService.DeleteTemplateByNameAsync(templateName);
        }

        public async Task UpdateTemplateAsync(Template updatedTemplate)
        {
            ValueGuard.ThrowIfNull(updatedTemplate, nameof(updatedTemplate));
            // The template is passed to the service as given. Only null is checked here.
            await wallTemplateService.UpdateTemplateAsync(updatedTemplate);
        }
    }
}

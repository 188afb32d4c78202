using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Core.Utility;
using Core.Utility.Interfaces;
using DesktopServer.Domain.Factories;
using DesktopServer.Domain.Models.Legacy;
using NLog;
using Shared.Templates.Repositories;

namespace DesktopServer.Domain.Services
{
    /// <summary>
    /// Takes the templates of the legacy template XML file, named by the TemplateXMLFile setting, into the shared templates;
    /// templates whose names are already there are left out. With no such setting or file there is nothing to migrate
    /// </summary>
    public class LegacyTemplateService : ILegacyTemplateService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IConfig config;
        private readonly ILegacyTemplateBlueprintToTemplateFactory legacyTemplateBlueprintToTemplateFactory;
        private readonly ITemplateImportService templateImportService;
        private readonly ITemplateRepository templateRepository;

        public LegacyTemplateService(IConfig config, ILegacyTemplateBlueprintToTemplateFactory legacyTemplateBlueprintToTemplateFactory,
            ITemplateImportService templateImportService, ITemplateRepository templateRepository)
        {
            this.config = config;
            this.legacyTemplateBlueprintToTemplateFactory = legacyTemplateBlueprintToTemplateFactory;
            this.templateImportService = templateImportService;
            this.templateRepository = templateRepository;
        }

        public async Task MigrateTemplatesAsync()
        {
            var templateFile = config.GetSetting(TemplateDirectories.TemplateXMLFile, string.Empty);
            if (string.IsNullOrEmpty(templateFile) || !File.Exists(templateFile))
            {
                Logger.Info("No legacy templates to migrate");
                return;
            }

            List<TemplateBlueprint> templateBlueprints;
            using (var stream = File.OpenRead(templateFile))
            {
                templateBlueprints = (List<TemplateBlueprint>)new DataContractSerializer(typeof(List<TemplateBlueprint>), new[] { typeof(DisplayRegion) }).ReadObject(stream);
            }

            foreach (var templateBlueprint in templateBlueprints.Where(t => templateRepository.Templates.All(x => x.Name != t.InternalName)))
            {
                Logger.Info($"Migrating legacy template {templateBlueprint.InternalName}");
                await templateImportService.AddTemplateAsync(legacyTemplateBlueprintToTemplateFactory.TemplateBlueprintToTemplate(templateBlueprint));
            }
        }
    }
}

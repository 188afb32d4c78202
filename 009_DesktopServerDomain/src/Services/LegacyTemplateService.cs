using System;
using System.Collections.Generic;
using System.IO.Abstractions;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml;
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
    /// templates whose names are already there are left out. A file that cannot be read is skipped; once it has been
    /// read the file moves into the _MigratedTemplateFiles directory beside it, so it is migrated only once
    /// </summary>
    public class LegacyTemplateService : ILegacyTemplateService
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();

        private readonly IConfig config;
        private readonly IFileSystem fileSystem;
        private readonly IContractSerialization contractSerializer;
        private readonly ILegacyTemplateBlueprintToTemplateFactory legacyTemplateBlueprintToTemplateFactory;
        private readonly ITemplateImportService templateImportService;
        private readonly ITemplateRepository templateRepository;

        public LegacyTemplateService(IConfig config, IFileSystem fileSystem, IContractSerialization contractSerializer,
            ILegacyTemplateBlueprintToTemplateFactory legacyTemplateBlueprintToTemplateFactory, ITemplateImportService templateImportService,
            ITemplateRepository templateRepository)
        {
            this.config = config;
            this.fileSystem = fileSystem;
            this.contractSerializer = contractSerializer;
            this.legacyTemplateBlueprintToTemplateFactory = legacyTemplateBlueprintToTemplateFactory;
            this.templateImportService = templateImportService;
            this.templateRepository = templateRepository;
        }

        public async Task MigrateTemplatesAsync()
        {
            var templateFile = config.GetSetting(TemplateDirectories.TemplateXMLFile, string.Empty);
            if (string.IsNullOrEmpty(templateFile) || !fileSystem.File.Exists(templateFile))
            {
                Logger.Info("No legacy templates to migrate");
                return;
            }

            try
            {
                var templateBlueprints = contractSerializer.Deserialize<List<TemplateBlueprint>>(
                    fileSystem.File.ReadAllText(templateFile), new LegacyTemplateCellResolver());

                foreach (var templateBlueprint in templateBlueprints.Where(t => templateRepository.Templates.All(x => x.Name != t.InternalName)))
                {
                    Logger.Info($"Migrating legacy template {templateBlueprint.InternalName}");
                    await templateImportService.AddTemplateAsync(legacyTemplateBlueprintToTemplateFactory.TemplateBlueprintToTemplate(templateBlueprint));
                }
            }
            catch (Exception e)
            {
                Logger.Error(e, $"Legacy template file {templateFile} could not be migrated");
                return;
            }

            try
            {
                var migratedTemplatesDirectoryPath = fileSystem.Path.Combine(fileSystem.Path.GetDirectoryName(templateFile), "_MigratedTemplateFiles");
                fileSystem.Directory.CreateDirectory(migratedTemplatesDirectoryPath);
                fileSystem.File.Move(templateFile, fileSystem.Path.Combine(migratedTemplatesDirectoryPath, fileSystem.Path.GetFileName(templateFile)));
            }
            catch (Exception e)
            {
                Logger.Error(e, $"Legacy template file {templateFile} could not be moved aside");
            }
        }

        /// <summary>
        /// Resolves the cells of the legacy file, named by their contract name or, as earlier versions wrote them, by
        /// their full type name, to the legacy display region; the serialization service's own resolver would take
        /// whichever loaded type has that name
        /// </summary>
        private sealed class LegacyTemplateCellResolver : DataContractResolver
        {
            public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
            {
                return typeName.Substring(typeName.LastIndexOf('.') + 1) == nameof(DisplayRegion)
                    ? typeof(DisplayRegion)
                    : knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
            }

            public override bool TryResolveType(Type type, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
            {
                return knownTypeResolver.TryResolveType(type, declaredType, null, out typeName, out typeNamespace);
            }
        }
    }
}

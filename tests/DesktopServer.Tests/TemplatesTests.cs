using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using DesktopServer.Core.Interface.Services;
using DisplayRegion = DesktopServer.Domain.Models.Legacy.DisplayRegion;
using TemplateBlueprint = DesktopServer.Domain.Models.Legacy.TemplateBlueprint;
using DesktopServer.Domain.Services;
using DesktopServer.WebAPI.Controllers.Internal;
using DesktopServer.WebAPI.Interface.Models.Requests;
using DesktopServer.WebAPI.Services;
using Server.Domain.Models.Templates;
using Shared.Templates.Repositories;
using Shared.Templates.Services;
using Xunit;

namespace DesktopServer.Tests
{
    // One desktop server at a time: they share the store's folder, and the Web API installer keeps its container in a static field.
    [Collection(nameof(DesktopServerContainer))]
    public class TemplatesTests
    {
        [Fact]
        public async Task ATemplateAddedByOneWallIsRelayedToTheOtherWalls()
        {
            var calls = new List<string>();
            DesktopServerContainer.RecordInternalHubCalls(calls);
            try
            {
                using (var server = await DesktopServerContainer.StartNewAsync())
                {
                    await server.Resolve<IGlobalTemplateService>().InitialiseAsync();
                    var template = await server.Resolve<ITemplateDataService>().SaveNewTemplateAsync(
                        new Template { Name = "Two by two", TotalColumns = 2, TotalRows = 2, Cells = new List<ITemplateCell>() });

                    await server.Resolve<InternalTemplateController>().ProcessAddedTemplateAsync(new AddTemplateRequest { TemplateId = template.Id });

                    Assert.Equal(new[] { "AllExcept", "TemplateAddedByAnotherWallDto" }, calls);
                    Assert.Contains(server.Resolve<ITemplateRepository>().Templates, t => t.Id == template.Id);
                }
            }
            finally
            {
                DesktopServerContainer.RecordInternalHubCalls(null);
            }
        }

        [Fact]
        public async Task ATemplateUpdatedByOneWallIsReadByTheOtherWalls()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                await server.Resolve<IGlobalTemplateService>().InitialiseAsync();
                var templates = server.Resolve<ITemplateDataService>();
                var template = await templates.SaveNewTemplateAsync(
                    new Template { Name = "One by two", TotalColumns = 1, TotalRows = 2, Cells = new List<ITemplateCell>() });
                await server.Resolve<InternalTemplateController>().ProcessAddedTemplateAsync(new AddTemplateRequest { TemplateId = template.Id });

                template.TotalColumns = 2;
                await templates.UpdateExistingTemplateAsync(template);
                await server.Resolve<InternalTemplateController>().ProcessUpdatedTemplateAsync(new UpdateTemplateRequest { TemplateId = template.Id });

                Assert.Equal(2, Assert.Single(server.Resolve<ITemplateRepository>().Templates, t => t.Id == template.Id).TotalColumns);
            }
        }

        // The legacy template file is the TemplateXMLFile of App.config; the start step runs after the templates are read from the store.
        // Its template's cell is written under the legacy data contract names, as the legacy file writes its cells.
        [Fact]
        public async Task LegacyTemplatesAreImportedOnceAndAnUnreadableFileIsSkipped()
        {
            const string templateFile = "LegacyTemplates.xml";
            var migratedFile = Path.Combine("_MigratedTemplateFiles", templateFile);
            if (File.Exists(migratedFile))
            {
                File.Delete(migratedFile);
            }

            using (var stream = File.Create(templateFile))
            {
                new DataContractSerializer(typeof(List<TemplateBlueprint>), new[] { typeof(DisplayRegion) })
                    .WriteObject(stream, new List<TemplateBlueprint>
                    {
                        new TemplateBlueprint { InternalName = "Legacy two by one", TotalColumns = 2, TotalRows = 1, Cells = { new DisplayRegion { Column = 1, RowSpan = 1, ColumnSpan = 1 } } }
                    });
            }

            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                await server.Resolve<IGlobalTemplateService>().InitialiseAsync();
                await server.Resolve<ILegacyTemplateService>().MigrateTemplatesAsync();

                var template = Assert.Single(server.Resolve<ITemplateRepository>().Templates, t => t.Name == "Legacy two by one");
                var cell = Assert.Single(template.Cells);
                Assert.Equal((2, 1), (template.TotalColumns, template.TotalRows));
                Assert.Equal((0, 1, 1, 1), (cell.Row, cell.Column, cell.RowSpan, cell.ColumnSpan));
                Assert.False(File.Exists(templateFile));
                Assert.True(File.Exists(migratedFile));
                await server.Resolve<ITemplateDataService>().DeleteTemplateAsync(template);
            }

            using (var server = await DesktopServerContainer.StartAsync())
            {
                await server.Resolve<IGlobalTemplateService>().InitialiseAsync();
                await server.Resolve<ILegacyTemplateService>().MigrateTemplatesAsync();
                File.WriteAllText(templateFile, "<ArrayOfTemplateBlueprint");
                await server.Resolve<ILegacyTemplateService>().MigrateTemplatesAsync();

                Assert.DoesNotContain(server.Resolve<ITemplateRepository>().Templates, t => t.Name == "Legacy two by one");
                Assert.True(File.Exists(templateFile));
            }

            File.Delete(templateFile);
        }

        [Fact]
        public void LegacyBlueprintsWithTheSameCellsAreEqual()
        {
            Assert.True(new TemplateBlueprint(2, 1).Equals(new TemplateBlueprint(2, 1)));
        }
    }
}

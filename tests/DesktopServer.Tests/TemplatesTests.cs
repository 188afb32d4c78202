using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Castle.DynamicProxy;
using DesktopServer.Core.Interface.Services;
using DisplayRegion = DesktopServer.Domain.Models.Legacy.DisplayRegion;
using TemplateBlueprint = DesktopServer.Domain.Models.Legacy.TemplateBlueprint;
using DesktopServer.Domain.Services;
using DesktopServer.WebAPI.Controllers.Internal;
using DesktopServer.WebAPI.Hubs;
using DesktopServer.WebAPI.Interface.Models.Requests;
using DesktopServer.WebAPI.Services;
using Microsoft.AspNetCore.SignalR;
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
        // The internal callback hub's context is handed in at the Web API's start; here it records the calls made on it.
        [Fact]
        public async Task ATemplateAddedByOneWallIsRelayedToTheOtherWalls()
        {
            var calls = new List<string>();
            var setHubContext = typeof(InternalCallbackHubService).GetMethod("SetHubContext", BindingFlags.NonPublic | BindingFlags.Static);
            setHubContext.Invoke(null, new object[] { RecordingHubContext(calls) });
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
                setHubContext.Invoke(null, new object[] { null });
            }
        }

        // The legacy template file is the TemplateXMLFile of App.config; the start step runs after the templates are read from the store.
        // Its template has no cells: reading a saved template's cells back loads WPF types, which Mono cannot.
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
                    .WriteObject(stream, new List<TemplateBlueprint> { new TemplateBlueprint { InternalName = "Legacy two by one", TotalColumns = 2, TotalRows = 1 } });
            }

            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                await server.Resolve<IGlobalTemplateService>().InitialiseAsync();
                await server.Resolve<ILegacyTemplateService>().MigrateTemplatesAsync();

                var template = Assert.Single(server.Resolve<ITemplateRepository>().Templates, t => t.Name == "Legacy two by one");
                Assert.Equal((2, 1), (template.TotalColumns, template.TotalRows));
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

        private static IHubContext<InternalCallbackHub> RecordingHubContext(List<string> calls)
        {
            var generator = new ProxyGenerator();
            var client = generator.CreateInterfaceProxyWithoutTarget<IClientProxy>(new Interceptor(i =>
            {
                calls.Add((string)i.Arguments[0]);
                i.ReturnValue = Task.CompletedTask;
            }));
            var clients = generator.CreateInterfaceProxyWithoutTarget<IHubClients>(new Interceptor(i =>
            {
                calls.Add(i.Method.Name);
                i.ReturnValue = client;
            }));
            return generator.CreateInterfaceProxyWithoutTarget<IHubContext<InternalCallbackHub>>(new Interceptor(i => i.ReturnValue = clients));
        }

        private sealed class Interceptor : IInterceptor
        {
            private readonly Action<IInvocation> action;

            public Interceptor(Action<IInvocation> action) => this.action = action;

            public void Intercept(IInvocation invocation) => action(invocation);
        }
    }
}

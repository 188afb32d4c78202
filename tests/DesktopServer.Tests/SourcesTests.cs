using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Castle.DynamicProxy;
using Castle.MicroKernel.Registration;
using Core.Utility.Interfaces;
using DesktopServer.Sources.Services;
using DesktopServer.WebAPI.Hubs;
using DesktopServer.WebAPI.Services;
using Microsoft.AspNetCore.SignalR;
using Server.Core.Services;
using Server.Domain.Models.Sources.Definitions;
using Shared.Sources.DataServices;
using Shared.Sources.Interfaces;
using Shared.Sources.Services;
using SystemWrapper.IO;
using Xunit;

namespace DesktopServer.Tests
{
    // The program's own installer registers the wall id provider beside its WPF views, which Mono cannot load: it is registered here as it does there.
    [Collection(nameof(DesktopServerContainer))]
    public class SourcesTests
    {
        private static async Task<DesktopServerContainer> StartAsync()
        {
            var server = await DesktopServerContainer.StartNewAsync();
            server.Container.Register(Component.For<IWallIdProvider>().ImplementedBy<ServerIdentityService>());
            return server;
        }

        [Fact]
        public async Task TheStartStepLoadsTheStoredSourceDefinitions()
        {
            using (var server = await StartAsync())
            {
                var stored = new ImageSourceDefinition(Guid.NewGuid(), "Logo", Guid.Empty) { Filepath = new FileInfoWrap("logo.png") };
                await server.Resolve<ISourceDataService>().SaveSourceDefinitionAsync(stored);

                await server.Resolve<IRgbSourceInitialisationService>().InitialiseAsync();

                Assert.Equal("Logo", server.Resolve<ISourceDefinitionRepository>().GetSourceDefinitionById(stored.SourceDefinitionId)?.Name);
            }
        }

        // The internal callback hub's context is handed in at the Web API's start; here it records the calls made on it.
        [Fact]
        public async Task AGlobalSourceChangedByOneWallIsHeldAndRelayedToTheOtherWalls()
        {
            var calls = new List<string>();
            var setHubContext = typeof(InternalCallbackHubService).GetMethod("SetHubContext", BindingFlags.NonPublic | BindingFlags.Static);
            setHubContext.Invoke(null, new object[] { RecordingHubContext(calls) });
            try
            {
                using (var server = await StartAsync())
                {
                    var store = server.Resolve<ISourceDataService>();
                    var handler = server.Resolve<IGlobalSourceDefinitionUpdateHandler>();
                    var repository = server.Resolve<ISourceDefinitionRepository>();
                    var changes = new List<NotifyCollectionChangedAction>();
                    ((INotifyCollectionChanged)repository.SourceDefinitions).CollectionChanged += (s, e) => changes.Add(e.Action);
                    var definition = new ImageSourceDefinition(Guid.NewGuid(), "Logo", Guid.Empty) { Filepath = new FileInfoWrap("logo.png") };

                    await store.SaveSourceDefinitionAsync(definition);
                    await handler.ProcessAddedGlobalSourceDefinitionAsync(definition.Id, true);
                    definition.Name = "Banner";
                    await store.SaveSourceDefinitionAsync(definition);
                    await handler.ProcessUpdatedGlobalSourceDefinitionAsync(definition.Id, true);
                    var held = repository.GetSourceDefinitionById(definition.SourceDefinitionId);
                    await store.DeleteSourceDefinitionAsync(definition);
                    await handler.ProcessDeletedGlobalSourceDefinitionAsync(definition.SourceDefinitionId, true);

                    Assert.Equal("Banner", held.Name);
                    Assert.Equal(new[] { NotifyCollectionChangedAction.Add, NotifyCollectionChangedAction.Remove }, changes.ToArray());
                    Assert.Null(repository.GetSourceDefinitionById(definition.SourceDefinitionId));
                    Assert.Null(await store.GetSourceDefinitionByDatabaseIdAsync(definition.Id));
                    Assert.Equal(new[] { "AllExcept", "GlobalSourceDefinitionAdded", "AllExcept", "GlobalSourceDefinitionUpdated", "AllExcept", "GlobalSourceDefinitionDeleted" }, calls.ToArray());
                }
            }
            finally
            {
                setHubContext.Invoke(null, new object[] { null });
            }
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

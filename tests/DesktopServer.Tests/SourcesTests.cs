using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using DesktopServer.Sources.Services;
using Server.Domain.Models.Sources.Definitions;
using Shared.Sources.DataServices;
using Shared.Sources.Interfaces;
using Shared.Sources.Services;
using SystemWrapper.IO;
using Xunit;

namespace DesktopServer.Tests
{
    [Collection(nameof(DesktopServerContainer))]
    public class SourcesTests
    {
        [Fact]
        public async Task TheStartStepLoadsTheStoredSourceDefinitions()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                var stored = new ImageSourceDefinition(Guid.NewGuid(), "Logo", Guid.Empty) { Filepath = new FileInfoWrap("logo.png") };
                await server.Resolve<ISourceDataService>().SaveSourceDefinitionAsync(stored);

                await server.Resolve<IRgbSourceInitialisationService>().InitialiseAsync();

                Assert.Equal("Logo", server.Resolve<ISourceDefinitionRepository>().GetSourceDefinitionById(stored.SourceDefinitionId)?.Name);
            }
        }

        [Fact]
        public async Task AGlobalSourceChangedByOneWallIsHeldAndRelayedToTheOtherWalls()
        {
            var calls = new List<string>();
            DesktopServerContainer.RecordInternalHubCalls(calls);
            try
            {
                using (var server = await DesktopServerContainer.StartNewAsync())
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
                DesktopServerContainer.RecordInternalHubCalls(null);
            }
        }

        [Fact]
        public async Task AGlobalSourceChangeForADefinitionNoLongerStoredLeavesTheHeldOneAsItWas()
        {
            using (var server = await DesktopServerContainer.StartNewAsync())
            {
                var store = server.Resolve<ISourceDataService>();
                var handler = server.Resolve<IGlobalSourceDefinitionUpdateHandler>();
                var definition = new ImageSourceDefinition(Guid.NewGuid(), "Logo", Guid.Empty) { Filepath = new FileInfoWrap("logo.png") };
                await store.SaveSourceDefinitionAsync(definition);
                await handler.ProcessAddedGlobalSourceDefinitionAsync(definition.Id, true);
                await store.DeleteSourceDefinitionAsync(definition);

                await handler.ProcessUpdatedGlobalSourceDefinitionAsync(definition.Id, true);

                Assert.Equal("Logo", server.Resolve<ISourceDefinitionRepository>().GetSourceDefinitionById(definition.SourceDefinitionId)?.Name);
            }
        }
    }
}

using System;
using System.Linq;
using System.Threading.Tasks;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.Resolvers.SpecializedResolvers;
using Castle.Windsor;
using Core.Utility;
using Core.Utility.Interfaces;
using Server.Data;
using Server.Domain.Models.Sources.Definitions;
using Shared.Data.Interfaces;
using Shared.Sources;
using Shared.Sources.DataServices;
using Shared.Sources.Interfaces;
using SystemWrapper.IO;
using Xunit;

namespace Shared.Data.Tests
{
    public class SourceDefinitionRepositoryTests
    {
        // The repository as the wall server's installers register it, over the store of the RavenDataDirectory setting of App.config.
        [Fact]
        public async Task StoredDefinitionsAreLoadedAndDefinitionsAreAddedFoundAndDeleted()
        {
            var wallId = Guid.NewGuid();
            using (var container = new WindsorContainer())
            {
                container.Kernel.Resolver.AddSubResolver(new ArrayResolver(container.Kernel, true));
                container.Register(Component.For<IWallIdProvider>().Instance(new WallIdProvider(wallId)));
                container.Install(new CoreUtilityWindsorInstaller(), new ServerDataWindsorInstaller(), new SharedSourcesWindsorInstaller());
                await container.Resolve<IDocumentStoreHolder>().InitialiseAsync();
                var stored = new ImageSourceDefinition(Guid.NewGuid(), "Logo", wallId) { Filepath = new FileInfoWrap("logo.png") };
                await container.Resolve<ISourceDataService>().SaveSourceDefinitionAsync(stored);
                var repository = container.Resolve<ISourceDefinitionRepository>();
                var added = new WebSourceDefinition(Guid.NewGuid(), "News", wallId);

                await repository.InitialiseAsync();
                await repository.AddSourceDefinitionAsync(added);
                var loaded = repository.GetSourceDefinitionById(stored.SourceDefinitionId);
                await repository.DeleteSourceDefinitionAsync(stored);
                var remaining = repository.SourceDefinitions.Count;
                await repository.DeleteSourceDefinitionAsync(new WebSourceDefinition(Guid.NewGuid(), "Never added", wallId));
                await container.Resolve<ISourceDataService>().DeleteSourceDefinitionAsync(stored);

                Assert.Equal("Logo", loaded.Name);
                Assert.Same(added, repository.GetSourceDefinitionById(added.SourceDefinitionId));
                Assert.Null(repository.GetSourceDefinitionById(stored.SourceDefinitionId));
                Assert.Equal(remaining, repository.SourceDefinitions.Count);
            }
        }

        private class WallIdProvider : IWallIdProvider
        {
            public WallIdProvider(Guid wallId) => this.WallId = wallId;

            public Guid WallId { get; }
        }
    }
}

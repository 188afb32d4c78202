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
using SystemWrapper.IO;
using Xunit;

namespace Shared.Data.Tests
{
    public class SourceDataServiceTests
    {
        // The wall server's container (its installers, array resolver and document store holder); the store's folder is the RavenDataDirectory setting of App.config.
        [Fact]
        public async Task AWallsSourceDefinitionIsSavedReadBackAndDeleted()
        {
            var wallId = Guid.NewGuid();
            using (var container = new WindsorContainer())
            {
                container.Kernel.Resolver.AddSubResolver(new ArrayResolver(container.Kernel, true));
                container.Register(Component.For<IWallIdProvider>().Instance(new WallIdProvider(wallId)));
                container.Install(new CoreUtilityWindsorInstaller(), new ServerDataWindsorInstaller(), new SharedSourcesWindsorInstaller());
                await container.Resolve<IDocumentStoreHolder>().InitialiseAsync();
                var sources = container.Resolve<ISourceDataService>();
                var definition = new ImageSourceDefinition(Guid.NewGuid(), "Logo", wallId) { Filepath = new FileInfoWrap("logo.png") };

                await sources.SaveSourceDefinitionAsync(definition);
                var saved = (await sources.GetSourceDefinitionsAsync()).SingleOrDefault(s => s.SourceDefinitionId == definition.SourceDefinitionId);
                await sources.DeleteSourceDefinitionAsync(definition);

                var image = Assert.IsType<ImageSourceDefinition>(saved);
                Assert.Equal((definition.Id, "Logo", definition.Filepath.FullName), (image.Id, image.Name, image.Filepath.FullName));
                Assert.DoesNotContain(await sources.GetSourceDefinitionsAsync(), s => s.SourceDefinitionId == definition.SourceDefinitionId);
            }
        }

        private class WallIdProvider : IWallIdProvider
        {
            public WallIdProvider(Guid wallId) => this.WallId = wallId;

            public Guid WallId { get; }
        }
    }
}

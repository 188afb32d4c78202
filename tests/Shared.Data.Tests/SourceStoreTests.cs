using System;
using System.Linq;
using System.Threading.Tasks;
using Raven.Client.Documents;
using Raven.Client.Documents.Conventions;
using Shared.Data.Models.Sources;
using Shared.Data.Models.Sources.Defaults;
using Shared.Data.Models.Sources.Defaults.Enum;
using Shared.Data.Models.Sources.Defaults.PropertyModel;
using Xunit;

namespace Shared.Data.Tests
{
    public class SourceStoreTests
    {
        // The sources share one collection, as the server's document store holder maps them; the folder is the RavenDataDirectory setting of App.config.
        [Fact]
        public async Task SourcesAreStoredQueriedLoadedAndDeletedAsTheirOwnTypes()
        {
            var store = new DocumentStore { Database = "Test" + Guid.NewGuid().ToString("N") };
            store.Conventions.FindCollectionName = type => typeof(SourceBase).IsAssignableFrom(type) ? "Sources" : DocumentConventions.DefaultGetCollectionName(type);
            store.Initialize();
            var wallId = Guid.NewGuid();
            var image = new ImageSource { Name = "Logo", Filepath = "logo.png", WallId = wallId, Defaults = new SourceDefaultsDb() };
            image.Defaults.Defaults.Add(DefaultTypesDb.AspectRatioLocked, new BoolPropertyDefaultDb(true));
            var web = new WebSource { Name = "Other wall", WallId = Guid.NewGuid() };

            using (var session = store.OpenAsyncSession())
            {
                await session.StoreAsync(image);
                await session.StoreAsync(web);
                await session.SaveChangesAsync();
            }

            Assert.NotEqual(image.Id, web.Id);
            using (var session = store.OpenAsyncSession())
            {
                var found = await session.Query<SourceBase>(collectionName: "Sources").Where(s => s.WallId == null || s.WallId == wallId).ToListAsync();
                var loaded = Assert.IsType<ImageSource>(Assert.Single(found));
                Assert.Equal("logo.png", loaded.Filepath);
                Assert.True(((BoolPropertyDefaultDb)loaded.Defaults.Defaults[DefaultTypesDb.AspectRatioLocked]).DefaultValue);
                Assert.IsType<WebSource>(await session.LoadAsync<SourceBase>(web.Id));

                session.Delete(image.Id);
                await session.SaveChangesAsync();
            }

            using (var session = store.OpenAsyncSession())
            {
                Assert.Null(await session.LoadAsync<SourceBase>(image.Id));
                Assert.Single(await session.Query<SourceBase>(collectionName: "Sources").ToListAsync());
            }
        }
    }
}

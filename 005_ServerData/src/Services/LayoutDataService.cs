/*
 * Reads, writes and deletes layouts for the current wall in RavenDB. Each layout is stored as an
 * XML string inside a LayoutData document tagged with the wall id. Loading deserialises each
 * stored XML string back into a Layout and copies the document id onto it. Saving serialises the
 * layout and writes the assigned id back, so a later save overwrites the same document.
 */
namespace Server.Data.Services
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Core.Utility;
    using Core.Utility.Extensions;
    using Core.Utility.Interfaces;
    using global::Server.Data.Interface.Services;
    using global::Server.Data.Translators;
    using global::Server.Domain.Models.Layouts;
    using Raven.Client.Documents;

    using Shared.Data.Interfaces;

    public class LayoutDataService : ILayoutDataService
    {
        private readonly IDocumentStoreHolder documentStoreHolder;

        private readonly ILayoutSerialisationService layoutSerialisationService;

        private readonly IWallIdProvider wallIdProvider;

        public LayoutDataService(IDocumentStoreHolder documentStoreHolder,ILayoutSerialisationService layoutSerialisationService,IWallIdProvider wallIdProvider)
        {
            this.documentStoreHolder = documentStoreHolder;
            this.layoutSerialisationService = layoutSerialisationService;
            this.wallIdProvider = wallIdProvider;
        }

        public async Task<List<Layout>> GetAllLayoutsAsync()
        {
            List<LayoutData> data;

            using (var session =  this.documentStoreHolder.Store.OpenAsyncSession())
            {
                 // Waits up to 60 seconds for the index to catch up, so a layout saved moments ago
                 // is included. Only documents whose WallId equals the provider's current wall are
                 // returned.
                 data = await session.Query<LayoutData>().Customize(x=> x.WaitForNonStaleResults(TimeSpan.FromSeconds(60))).Where(l=> l.WallId == wallIdProvider.WallId).ToListAsync().WithOperationContext();
            }

            var layouts = new List<Layout>();

            foreach (var layoutData in data)
            {
                var layout = this.layoutSerialisationService.DeserializeLayoutFromXml(layoutData.Xml);
                // Documents with empty or whitespace XML deserialise to null and are skipped, so
                // the result can be shorter than the stored set.
                if (layout != null)
                {
                    layout.Id = layoutData.Id;
                    layouts.Add(layout);
                }
            }

            return layouts;
        }

        public async Task DeleteLayoutAsync(Layout layout)
        {
            using (var session = this.documentStoreHolder.Store.OpenAsyncSession())
            {
                // Marks the document with this id for deletion; nothing reaches the server until
                // SaveChangesAsync.
                session.Delete(layout.Id);
                await session.SaveChangesAsync().WithOperationContext();
            }
        }

        public async Task SaveLayoutAsync(Layout layout)
        {
            using (var session = this.documentStoreHolder.Store.OpenAsyncSession())
            {
                // When layout.Id is null, RavenDB generates a document id during StoreAsync; when
                // it is set, that document is replaced. If serialisation fails, an empty Xml is
                // stored, and GetAllLayoutsAsync then skips it.
                var layoutData = new LayoutData
                                 {
                                     Id = layout.Id,
                                     LastUpdated = DateTime.Now,
                                     Name = layout.Name,
                                     Xml = this.layoutSerialisationService.SerializeLayoutToXml(layout),
                                     WallId = this.wallIdProvider.WallId
                                 };

                await session.StoreAsync(layoutData).WithOperationContext();
                await session.SaveChangesAsync().WithOperationContext();

                // Set the id so that it can be used as the document key if resaving
                layout.Id = layoutData.Id;
            }
        }
    }
}

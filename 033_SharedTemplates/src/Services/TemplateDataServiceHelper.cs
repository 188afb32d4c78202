/*
 * Reads, writes and deletes TemplateData documents in RavenDB through the store held by
 * IDocumentStoreHolder. Every method opens its own async session and disposes it when done, so no
 * tracked state is shared between calls. The three queries wait up to 60 seconds for non-stale
 * index results, so lookups reflect recent writes unless that wait times out. Writes and deletes
 * are committed at once with SaveChangesAsync.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Utility.Extensions;
using Raven.Client.Documents;
using Raven.Client.Documents.Session;
using Shared.Data.Interfaces;
using Shared.Templates.Models;

namespace Shared.Templates.Services
{
    public class TemplateDataServiceHelper : ITemplateDataServiceHelper
    {
        private readonly IDocumentStoreHolder documentStoreHolder;

        public TemplateDataServiceHelper(IDocumentStoreHolder documentStoreHolder)
        {
            this.documentStoreHolder = documentStoreHolder;
        }

        public async Task<List<TemplateData>> GetTemplateDataById(System.Guid templateId)
        {
            using (IAsyncDocumentSession session = this.documentStoreHolder.Store.OpenAsyncSession())
            {
                // Matches on TemplateId, the Guid, not the document id; the second Where argument
                // asks for an exact match.
                return await session
                    .Query<TemplateData>(null, null, false)
                    .Customize(x => x.WaitForNonStaleResults(System.TimeSpan.FromSeconds(60.0)))
                    .Where(l => l.TemplateId == templateId, true).ToListAsync(new System.Threading.CancellationToken()).WithOperationContext(true);
            }
        }

        public async Task<List<TemplateData>> GetTemplateDataByName(string name)
        {
            using (IAsyncDocumentSession session = this.documentStoreHolder.Store.OpenAsyncSession())
            {
                // This is an exact name match, so names that differ only in case count as
                // different.
                return await session
                    .Query<TemplateData>(null, null, false)
                    .Customize(x => x.WaitForNonStaleResults(System.TimeSpan.FromSeconds(60.0)))
                    .Where(l => l.Name.Equals(name), true).ToListAsync(new System.Threading.CancellationToken()).WithOperationContext(true);
            }
        }

        public async Task<List<TemplateData>> GetAllTemplateData()
        {
            using (IAsyncDocumentSession session = this.documentStoreHolder.Store.OpenAsyncSession())
            {
                // No filter is applied, so every TemplateData document is returned.
                return await session
                    .Query<TemplateData>(null, null, false)
                    .Customize(x => x.WaitForNonStaleResults(System.TimeSpan.FromSeconds(60.0)))
                    .ToListAsync(new System.Threading.CancellationToken()).WithOperationContext(true);
            }
        }

        public async Task WriteTemplate(TemplateData templateData)
        {
            using (IAsyncDocumentSession session = this.documentStoreHolder.Store.OpenAsyncSession())
            {
                // StoreAsync only registers the document with the session; nothing is persisted
                // until SaveChangesAsync runs.
                await session.StoreAsync(templateData, new System.Threading.CancellationToken()).WithOperationContext(true);
                await session.SaveChangesAsync(new System.Threading.CancellationToken()).WithOperationContext(true);
            }
        }

        public async Task DeleteTemplate(string id)
        {
            using (IAsyncDocumentSession session = this.documentStoreHolder.Store.OpenAsyncSession())
            {
                // The delete by document id is queued in the session and sent by the
                // SaveChangesAsync below.
                session.Delete(id);
                await session.SaveChangesAsync(new System.Threading.CancellationToken()).WithOperationContext(true);
            }
        }
    }
}

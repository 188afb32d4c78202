// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
// Changes wait in the session until SaveChanges, in the order they were made.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Raven.Client.Documents.Commands.Batches;
using Raven.Client.Documents.Linq;

namespace Raven.Client.Documents.Session
{
    internal sealed class DocumentSession : IDocumentSession, IAsyncDocumentSession, IAdvancedSessionOperations
    {
        private readonly DocumentStorage storage;

        private readonly List<Action> pending = new List<Action>();

        public DocumentSession(DocumentStorage storage)
        {
            this.storage = storage;
        }

        public IAdvancedSessionOperations Advanced => this;

        public IRavenQueryable<T> Query<T>(string indexName = null, string collectionName = null, bool isMapReduce = false)
        {
            // There are no server-side indexes here: an index is read as the collection it is named after.
            var collection = collectionName ?? indexName ?? this.storage.CollectionOf(typeof(T));
            return new RavenQueryable<T>(this.storage.Query<T>(collection));
        }

        public Task<T> LoadAsync<T>(string id, CancellationToken token = default) => Task.FromResult(this.storage.Load<T>(id));

        public Task StoreAsync(object entity, CancellationToken token = default)
        {
            var collection = this.storage.CollectionOf(entity.GetType());
            var id = this.storage.AssignId(entity, collection);
            this.pending.Add(() => this.storage.Write(entity, id, collection));
            return Task.CompletedTask;
        }

        public void Delete(string id) => this.pending.Add(() => this.storage.Delete(id));

        public void Defer(ICommandData command)
        {
            var patch = (PatchCommandData)command;
            this.pending.Add(() => this.storage.Patch(patch.Id, patch.Patch.Script));
        }

        public void SaveChanges()
        {
            this.pending.ForEach(change => change());
            this.pending.Clear();
        }

        public Task SaveChangesAsync(CancellationToken token = default)
        {
            this.SaveChanges();
            return Task.CompletedTask;
        }

        public void Dispose()
        {
        }
    }
}

// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
using System;
using System.Threading;
using System.Threading.Tasks;
using Raven.Client.Documents.Linq;

namespace Raven.Client.Documents.Session
{
    public interface IAsyncDocumentSession : IDisposable
    {
        IRavenQueryable<T> Query<T>(string indexName = null, string collectionName = null, bool isMapReduce = false);

        Task<T> LoadAsync<T>(string id, CancellationToken token = default);

        Task StoreAsync(object entity, CancellationToken token = default);

        void Delete(string id);

        Task SaveChangesAsync(CancellationToken token = default);
    }
}

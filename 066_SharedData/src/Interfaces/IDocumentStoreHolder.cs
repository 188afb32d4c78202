/*
 * Exposes a RavenDB document store, plus an asynchronous initialisation step.
 */
using Raven.Client.Documents;
using System.Threading.Tasks;

namespace Shared.Data.Interfaces
{
    public interface IDocumentStoreHolder
    {
        IDocumentStore Store { get; }

        Task InitialiseAsync();
    }
}

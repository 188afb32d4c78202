// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
namespace Raven.Client.Documents.Commands.Batches
{
    public interface ICommandData
    {
    }
}

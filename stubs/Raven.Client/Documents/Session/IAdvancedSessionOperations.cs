// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
using Raven.Client.Documents.Commands.Batches;

namespace Raven.Client.Documents.Session
{
    public interface IAdvancedSessionOperations
    {
        /// <summary>Runs the command with the session's next SaveChanges.</summary>
        void Defer(ICommandData command);
    }
}

// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
using System.Threading.Tasks;

namespace Raven.Client.ServerWide.Operations
{
    public class ServerOperationExecutor
    {
        /// <summary>There is no server: the build number is this replacement's own version.</summary>
        public Task<BuildNumber> SendAsync(GetBuildNumberOperation operation)
        {
            return Task.FromResult(new BuildNumber { FullVersion = typeof(ServerOperationExecutor).Assembly.GetName().Version.ToString() });
        }
    }
}

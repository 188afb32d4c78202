// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
// Urls are not called. The folder is <app setting RavenDataDirectory>/<Database>/<collection>/, by default under
// the common application data folder (RavenDB/Data/Databases).
using System;
using System.Configuration;
using System.IO;
using Raven.Client.Documents.Conventions;
using Raven.Client.Documents.Operations;
using Raven.Client.Documents.Session;

namespace Raven.Client.Documents
{
    public class DocumentStore : IDocumentStore
    {
        public const string DataDirectorySetting = "RavenDataDirectory";

        private DocumentStorage storage;

        public string[] Urls { get; set; }

        public string Database { get; set; }

        public DocumentConventions Conventions { get; } = new DocumentConventions();

        public MaintenanceOperationExecutor Maintenance { get; } = new MaintenanceOperationExecutor();

        public OperationExecutor Operations => new OperationExecutor(this.Storage);

        private DocumentStorage Storage => this.storage ?? throw new InvalidOperationException("The document store must be initialised first.");

        public IDocumentStore Initialize()
        {
            var root = ConfigurationManager.AppSettings[DataDirectorySetting];
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RavenDB", "Data", "Databases");
            }

            this.storage = new DocumentStorage(Path.Combine(root, this.Database), this.Conventions);
            return this;
        }

        public IAsyncDocumentSession OpenAsyncSession() => new DocumentSession(this.Storage);

        public IDocumentSession OpenSession() => new DocumentSession(this.Storage);

        public void Dispose()
        {
            this.storage = null;
        }
    }
}

// Replacement for the RavenDB 4 client, which isn't served: the documents are kept on local disk as JSON, with no server.
using System;
using System.Text.RegularExpressions;

namespace Raven.Client.Documents.Operations
{
    /// <summary>"from Collection update { script }": runs the script on every document of the collection.</summary>
    public class PatchByQueryOperation
    {
        private static readonly Regex Query = new Regex(@"^\s*from\s+(\S+)\s+update\s*\{(.*)\}\s*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);

        public PatchByQueryOperation(string queryToUpdate)
        {
            var match = Query.Match(queryToUpdate);
            if (!match.Success)
            {
                throw new ArgumentException("Expected: from <collection> update { <script> }", nameof(queryToUpdate));
            }

            this.Collection = match.Groups[1].Value;
            this.Script = match.Groups[2].Value;
        }

        internal string Collection { get; }

        internal string Script { get; }
    }
}

/*
 * Adds extra schemas to an NSwag document: when the document is processed, it scans the exported
 * types of the assembly that contains this processor, keeps the classes whose full name starts
 * with any configured prefix, and generates a schema for each one not yet registered.
 */
using NSwag;
using NSwag.Generation.Processors;
using NSwag.Generation.Processors.Contexts;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Shared.WebAPI.DocumentProcessors
{
    /// <summary>
    /// Additional Assemblies Document Processor
    /// </summary>
    public class AdditionalAssembliesDocumentProcessor : IDocumentProcessor
    {
        /// <summary>
        /// Namespace prefixes of the types to add to the documentation
        /// </summary>
        private readonly List<string> additionalDocumentationNamespacePrefixes;

        public AdditionalAssembliesDocumentProcessor(params string[] additionalDocumentationNamespacePrefixes)
        {
            this.additionalDocumentationNamespacePrefixes = additionalDocumentationNamespacePrefixes.ToList();
        }

        public void Process(DocumentProcessorContext context)
        {
            // A plain string prefix test, so "Shared.Models" also matches
            // "Shared.ModelsExtra.Foo". With no prefixes, nothing is added.
            var additionalReferences = this.GetType().GetTypeInfo().Assembly.ExportedTypes.Where(t => additionalDocumentationNamespacePrefixes.Any(a => t.FullName.StartsWith(a)) && t.GetTypeInfo().IsClass);
            foreach (var reference in additionalReferences)
            {
                // Skipping types that already have a schema avoids generating them again.
                if (!context.SchemaResolver.HasSchema(reference, false))
                {
                    context.SchemaGenerator.Generate(reference, context.SchemaResolver);
                }
            }
        }
    }
}

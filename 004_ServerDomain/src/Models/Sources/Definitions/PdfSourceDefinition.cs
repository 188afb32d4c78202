/*
 * Describes a PDF file source for the PdfProvider, neither deletable nor croppable, starting with
 * PdfSourceDefaults under either constructor.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;
    using Defaults.DefaultModel;
    using SystemInterface.IO;

    public class PdfSourceDefinition : FileBasedSourceDefinitionBase, IPdfSourceDefinition
    {
        public PdfSourceDefinition()
        {
            Defaults = new PdfSourceDefaults();
        }

        public PdfSourceDefinition(Guid sourceId, string name, Guid wallId) : base(sourceId, name, wallId)
        {
            Defaults = new PdfSourceDefaults();
        }

        public const string Provider = "PdfProvider";

        public override bool IsDeletable => false;

        public override bool IsCroppable => false;

        public override string ProviderName => Provider;

        /// <summary>
        /// Only another PdfSourceDefinition is accepted, and any other type raises
        /// ArgumentException. The argument's Defaults replace this one's before the file-based base
        /// takes over Filepath and runs the shared update.
        /// </summary>
        public override void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            if (!(existingSourceDefinition is PdfSourceDefinition pdfSourceDefinition))
            {
                throw new ArgumentException($"UpdateFromExisting called with invalid type ({existingSourceDefinition.GetType()})", nameof(existingSourceDefinition));
            }

            Defaults = pdfSourceDefinition.Defaults;
            base.UpdateFromExisting(existingSourceDefinition);
        }
    }
}

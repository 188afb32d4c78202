/*
 * Describes a file-backed source for the AccProvider. It is never deletable or croppable, takes
 * its identity from the file name, and starts with an AccSourceDefaults instance whichever
 * constructor is used.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;
    using Defaults.DefaultModel;
    using SystemInterface.IO;

    public class AccSourceDefinition : FileBasedSourceDefinitionBase, IAccSourceDefinition
    {
        public AccSourceDefinition()
        {
            Defaults = new AccSourceDefaults();
        }

        public AccSourceDefinition(Guid sourceId, string name, Guid wallId) : base(sourceId, name, wallId)
        {
            Defaults = new AccSourceDefaults();
        }

        public const string Provider = "AccProvider";

        public override string Identity => Filepath.Name;

        public override bool IsDeletable => false;

        public override bool IsCroppable => false;

        public override string ProviderName => Provider;

        /// <summary>
        /// Accepts only another AccSourceDefinition and raises ArgumentException naming the
        /// received type otherwise. Its Defaults are taken over first; then the file-based base
        /// copies Filepath and passes on to the shared base update.
        /// </summary>
        public override void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            if (!(existingSourceDefinition is AccSourceDefinition accSourceDefinition))
            {
                throw new ArgumentException($"UpdateFromExisting called with invalid type ({existingSourceDefinition.GetType()})", nameof(existingSourceDefinition));
            }

            Defaults = accSourceDefinition.Defaults;
            base.UpdateFromExisting(existingSourceDefinition);
        }
    }
}

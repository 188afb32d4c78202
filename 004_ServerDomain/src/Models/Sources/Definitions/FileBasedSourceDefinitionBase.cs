/*
 * Base for sources backed by a single file, which is held as Filepath; the file's name serves as
 * the identity.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;
    using Enums;
    using SystemInterface.IO;

    public abstract class FileBasedSourceDefinitionBase : SourceDefinitionBase, IFileBasedSourceDefinition
    {
        protected FileBasedSourceDefinitionBase()
        {
        }

        protected FileBasedSourceDefinitionBase(Guid sourceId, string name, Guid wallId) : base(sourceId, name, wallId)
        {
        }

        public IFileInfo Filepath { get; set; }

        public override string Identity => Filepath.Name;

        /// <summary>
        /// Rejects any argument that is not file-based with ArgumentException. Otherwise it takes
        /// over that argument's Filepath before the shared base update runs; derived types call
        /// this after copying their own settings.
        /// </summary>
        public override void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            if (!(existingSourceDefinition is FileBasedSourceDefinitionBase fileBasedSource))
            {
                throw new ArgumentException($"UpdateFromExisting called with invalid type ({existingSourceDefinition.GetType()})", nameof(existingSourceDefinition));
            }

            Filepath = fileBasedSource.Filepath;
            base.UpdateFromExisting(existingSourceDefinition);
        }
    }
}

/*
 * Describes a launched application source: the executable path, its command-line arguments, an
 * icon held as Base64 text, an open flag and a window title. It is deletable but not croppable,
 * and its identity is the executable's file name. Refreshing it from an existing definition always
 * throws, since this provider has no global sources.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;
    using Enums;
    using SystemInterface.IO;

    public class ApplicationSourceDefinition : SourceDefinitionBase, IApplicationSourceDefinition
    {
        public const string Provider = "ApplicationProvider";

        public ApplicationSourceDefinition(Guid sourceId, string name, Guid wallId) : base(sourceId, name, wallId)
        {
        }

        public override string Identity => Filepath.Name;

        public override bool IsDeletable => true;

        public override bool IsCroppable => false;

        public override string ProviderName => Provider;

        public string ApplicationIconBase64 { get; set; }

        public IFileInfo Filepath { get; set; }

        public string CommandLineArguments { get; set; }

        public bool IsOpen { get; set; }

        public string WindowTitle { get; set; }

        public override void UpdateFromExisting(ISourceDefinition existingSourceDefinition)
        {
            throw new NotImplementedException("ApplicationSourceDefinition does not support UpdateFromExisting since ApplicationProvider does not support global sources");
        }
    }
}

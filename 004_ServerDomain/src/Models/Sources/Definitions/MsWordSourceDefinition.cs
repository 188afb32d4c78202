/*
 * Describes a Word document source for the MsWordProvider, neither deletable nor croppable,
 * starting with a plain SourceDefaultBase. It keeps the inherited update, so refreshing it copies
 * Filepath and runs the shared base update but leaves Defaults alone.
 */
namespace Server.Domain.Models.Sources.Definitions
{
    using System;
    using Defaults.DefaultModel;
    using SystemInterface.IO;

    public class MsWordSourceDefinition : FileBasedSourceDefinitionBase, IMsWordSourceDefinition
    {
        public MsWordSourceDefinition()
        {
            Defaults = new SourceDefaultBase();
        }

        public MsWordSourceDefinition(Guid sourceId, string name, Guid wallId) : base(sourceId, name, wallId)
        {
            Defaults = new SourceDefaultBase();
        }

        public const string Provider = "MsWordProvider";

        public override bool IsDeletable => false;

        public override bool IsCroppable => false;

        public override string ProviderName => Provider;
    }
}

/*
 * Bundles the four source-property validators so they can be injected and passed around as one
 * object. Initialise forwards the wall to the alias, command-line and URL validators. The remote
 * connection validator is not initialised here; it gets its wall through its own setup method
 * instead.
 */
using Client.WallController;

namespace Client.Shell.SourceProperties.Validation
{
    public class SourcePropertiesModificationClasses : ISourcePropertiesModificationClasses
    {
        public SourcePropertiesModificationClasses(
            IAliasValidation aliasValidation,
            IApplicationCommandLineModification applicationCommandLineModification,
            IModifySourceInput modifySourceInput,
            IRemoteConnectionValidation remoteConnectionValidation)
        {
            AliasValidation = aliasValidation;
            ApplicationCommandLineModification = applicationCommandLineModification;
            ModifySourceInput = modifySourceInput;
            RemoteConnectionValidation = remoteConnectionValidation;
        }

        public IAliasValidation AliasValidation { get; }
        public IApplicationCommandLineModification ApplicationCommandLineModification { get; }
        public IModifySourceInput ModifySourceInput { get; }
        public IRemoteConnectionValidation RemoteConnectionValidation { get; }

        /// <summary>
        /// Must run before any of the three initialised validators validates, since each reads the
        /// wall or its connection.
        /// </summary>
        public void Initialise(IWall wall)
        {
            this.AliasValidation.Initialise(wall);
            this.ApplicationCommandLineModification.Initialise(wall);
            this.ModifySourceInput.Initialise(wall);
        }
    }
}

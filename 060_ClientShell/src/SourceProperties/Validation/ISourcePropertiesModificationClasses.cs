/*
 * Groups the four source property validators and modifiers behind one object, with a single
 * Initialise that takes the wall.
 */
namespace Client.Shell.SourceProperties.Validation
{
    using Client.WallController;

    public interface ISourcePropertiesModificationClasses
    {
        IAliasValidation AliasValidation { get; }

        IApplicationCommandLineModification ApplicationCommandLineModification { get; }

        IModifySourceInput ModifySourceInput { get; }

        IRemoteConnectionValidation RemoteConnectionValidation { get; }

        void Initialise(IWall wall);
    }
}

/*
 * Validation for remote connection source properties. Unlike its sibling validators, it takes the
 * wall on each call when setting up alias input updates, not through Initialise.
 */
namespace Client.Shell.SourceProperties.Validation
{
    using Client.Domain.Models;
    using Client.Shell.SourceProperties.ViewModels;
    using Client.WallController;

    public interface IRemoteConnectionValidation
    {
        SourcePropertyValidationModel ValidateSourceOpen(SourcePropertyStringInfoViewModel sourceProperty, string newValue);

        bool SetUpAliasInputUpdate(SourcePropertyStringInfoViewModel property, IWall wall);
    }
}

/*
 * Command-line handling for application source properties. It is initialised with the wall, hooks
 * a string property's input updates and validates a proposed value when a source opens, returning
 * a validation model.
 */
namespace Client.Shell.SourceProperties.Validation
{
    using Client.Domain.Models;
    using Client.Shell.SourceProperties.ViewModels;
    using Client.WallController;

    public interface IApplicationCommandLineModification
    {
        void Initialise(IWall wall);

        bool SetUpCommandLineInputUpdate(SourcePropertyStringInfoViewModel property);

        SourcePropertyValidationModel ValidateSourceOpen(SourcePropertyStringInfoViewModel sourceProperty, string newValue);
    }
}

/*
 * Alias checking for source properties. It is initialised with the wall, hooks a string property's
 * input updates and validates a proposed value when a source opens, returning a validation model.
 */
namespace Client.Shell.SourceProperties.Validation
{
    using Client.Domain.Models;
    using Client.Shell.SourceProperties.ViewModels;
    using Client.WallController;

    public interface IAliasValidation
    {
        void Initialise(IWall wall);

        bool SetUpAliasInputUpdate(SourcePropertyStringInfoViewModel property);

        SourcePropertyValidationModel ValidateSourceOpen(SourcePropertyStringInfoViewModel sourceProperty, string newValue);
    }
}

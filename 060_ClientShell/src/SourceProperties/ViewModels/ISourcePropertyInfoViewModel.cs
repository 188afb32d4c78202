namespace Client.Shell.SourceProperties.ViewModels
{
    using System;
    using System.ComponentModel;
    using Client.Domain.Sources.Interfaces;
    using Client.WallController;
    using Server.WebAPI.Interface.Models.Enums;
    using Server.WebAPI.Interface.Models.SourceProperties;

    public interface ISourcePropertyInfoViewModel
    {
        event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Gets the property info.</summary>
        SourcePropertyInfo PropertyInfo { get; }

        /// <summary>Gets the icon to show next to the source property.</summary>
        SourcePropertyIcon Icon { get; }

        /// <summary>Gets a value indicating whether this instance can be edited.</summary>
        bool IsReadOnly { get; }

        /// <summary>Gets the property type.</summary>
        SourcePropertyType SourcePropertyType { get; }

        /// <summary>Gets the source definition Id.</summary>
        Guid SourceDefinitionId { get; }

        /// <summary>Gets the source definition.</summary>
        ISourceDefinition SourceDefinition { get; }

        void Initialise(
            ISourceDefinition sourceDefinition,
            SourcePropertyInfo sourcePropertyInfo);

        /// <summary>Tells the source property editor that it the source property has been successfully set.</summary>
        void SetSourcePropertyCompleted();

        /// <summary>Resets all possible error messages related to the editor.</summary>
        void ResetErrors();

        /// <summary>Resets the compound source properties to their default values</summary>
        void ResetDefault();
    }
}

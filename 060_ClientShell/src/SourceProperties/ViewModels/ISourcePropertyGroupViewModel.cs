namespace Client.Shell.SourceProperties.ViewModels
{
    using System.Collections.ObjectModel;
    using Client.Domain.Sources.Interfaces;
    using Client.WallController;
    using Server.WebAPI.Interface.Models.SourceProperties;

    public interface ISourcePropertyGroupViewModel : ISourcePropertyTabContent
    {
        /// <summary>Gets the source properties.</summary>
        ObservableCollection<ISourcePropertyInfoViewModel> SourceProperties { get; }

        /// <summary>Gets the inner source properties.</summary>
        ObservableCollection<ISourcePropertyInfoViewModel> InnerSourceProperties { get; }

        /// <summary>Gets a value indicating whether the inner source properties group box is visible.</summary>
        bool InnerSourcePropertiesGroupBoxVisible { get; }

        ISourcePropertyInfoViewModel MediaLocationSourceProperty { get; }

        void Initialise(
            IWall wall,
            SourceGroupInfo sourceGroupInfo,
            ISourceDefinition sourceDefinition);
    }
}

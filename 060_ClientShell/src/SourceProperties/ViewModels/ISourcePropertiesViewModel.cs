/*
 * The source properties panel, holding a collection of tabs with one selected. It is initialised
 * with a wall, then loaded asynchronously either from a source definition or from a source
 * instance identified by a display region id.
 */
namespace Client.Shell.SourceProperties.ViewModels
{
    using System.Threading.Tasks;
    using Client.Domain.Sources.Interfaces;
    using Client.WallController;
    using Client.Mvvm;

    public interface ISourcePropertiesViewModel
    {
        SmartCollection<ISourcePropertyTabContent> Tabs { get; }

        ISourcePropertyTabContent SelectedTab { get; set; }

        void Initialise(IWall wall);

        Task SetSourceDefinitionAsync(ISourceDefinition sourceDefinition);

        Task SetSourceInstanceAsync(System.Guid displayRegionId, ISourceDefinition sourceDefinition);
    }
}

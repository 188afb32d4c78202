namespace Client.Shell.SourceProperties.ViewModels
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Client.Domain.Models;
    using Client.Domain.Sources.Interfaces;
    using Client.WallController;
    using GalaSoft.MvvmLight.CommandWpf;

    public interface ISourceTagsViewModel : ISourcePropertyTabContent
    {
        RelayCommand CloseAddTagsPopupCommand { get; }

        RelayCommand<ITag> RemoveTagFromSourceDefinitionCommand { get; }

        IEnumerable<ITag> ExistingTags { get; }

        IEnumerable<ITag> ExistingLocationTags { get; }

        ITag SelectedExistingTag { get; set; }

        string NewLocationTagName { get; set; }

        string NewTagName { get; set; }

        ITag SelectedExistingLocationTag { get; set; }

        /// <summary>Gets the source definition.</summary>
        /// <value>The source definition.</value>
        ISourceDefinition SourceDefinition { get; }

        /// <summary>Gets or sets a value indicating whether this instance is add new tags popup open.</summary>
        /// <value>
        ///   <c>true</c> if this instance is add new tags popup open; otherwise, <c>false</c>.
        /// </value>
        bool IsAddNewTagPopupOpen { get; set; }

        void Initialise(IWall wall);

        /// <summary>Sets the source definition.</summary>
        /// <param name="sourceDefinition">The source definition.</param>
        Task SetSourceDefinitionAsync(ISourceDefinition sourceDefinition);
    }
}

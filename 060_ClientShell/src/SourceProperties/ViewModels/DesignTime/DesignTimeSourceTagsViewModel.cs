/*
 * Supplies fixed sample data for the tags tab at design time, with no server or wall involved: tag
 * lists, a sample source with three tags and a preselected tag. Getters build new objects on each
 * read. Setters and both methods do nothing.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Client.Domain.Models;
using Client.Domain.Sources;
using Client.Domain.Sources.Interfaces;
using Client.WallController;
using GalaSoft.MvvmLight.CommandWpf;

namespace Client.Shell.SourceProperties.ViewModels.DesignTime
{
    public class DesignTimeSourceTagsViewModel : ISourceTagsViewModel, ISourcePropertyTabContent
    {
        public string Title => "Tags";

        public RelayCommand CloseAddTagsPopupCommand { get; }

        public RelayCommand<ITag> RemoveTagFromSourceDefinitionCommand { get; }

        /// <summary>
        /// Each read returns a new collection, so a view gets fresh instances rather than a shared
        /// list.
        /// </summary>
        public IEnumerable<ITag> ExistingTags => new ObservableCollection<ITag>()
        {
            new Tag("Test Tag 1", isLocationTag: false),
            new Tag("Test Tag 2", isLocationTag: false),
            new Tag("Test Tag 3", isLocationTag: false)
        };

        public IEnumerable<ITag> ExistingLocationTags => new ObservableCollection<ITag>()
        {
            new Tag("Test Location Tag 1", isLocationTag: false),
            new Tag("Test Location 2", isLocationTag: false),
            new Tag("Test Location 3", isLocationTag: false),
        };

        /// <summary>
        /// Returns the first sample tag so the designer shows a selection. Assignments are ignored.
        /// </summary>
        public ITag SelectedExistingTag
        {
            get => ExistingTags.FirstOrDefault();
            set { }
        }

        public string NewLocationTagName { get; set; }

        public string NewTagName { get; set; }

        public ITag SelectedExistingLocationTag
        {
            get => ExistingLocationTags.FirstOrDefault();
            set { }
        }

        public ISourceDefinition SourceDefinition => new SourceDefinition()
        {
            Tags = new ObservableCollection<ITag>()
            {
                new Tag("Test Tag 1", isLocationTag: false),
                new Tag("Test Tag 2", isLocationTag: false),
                new Tag("Test Tag 3", isLocationTag: false)
            }
        };

        public bool IsAddNewTagPopupOpen { get; set; }

        public void Initialise(IWall wall)
        {
        }

        /// <summary>
        /// Completes at once and ignores its argument, so SourceDefinition stays the fixed sample.
        /// </summary>
        public System.Threading.Tasks.Task SetSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            return System.Threading.Tasks.Task.FromResult(true);
        }
    }
}

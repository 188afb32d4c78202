/*
 * Supplies a properties view model with fixed sample content and no behaviour. Its tab list holds
 * three empty group tabs, titled Source, Instance and Input, plus a tags tab. Every initialise or
 * set method does nothing and returns at once. A private nested class provides the tags tab, and
 * all its members stay at their defaults.
 */
using Client.Domain.Sources.Interfaces;
using Client.Shell.SourceProperties.ViewModels;
using Client.WallController;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.Domain.Models;
using Core.Utility;
using GalaSoft.MvvmLight.CommandWpf;

namespace Client.Shell.SourceProperties.ViewModels.DesignTime
{
    public  class DesignTimeSourcePropertiesViewModel : ISourcePropertiesViewModel
    {
        /// <summary>
        /// Builds a new collection of new tab objects on every read, so two reads never return the
        /// same instances.
        /// </summary>
        public  Client.Mvvm.SmartCollection<ISourcePropertyTabContent> Tabs
        {
            get
            {
				Client.Mvvm.SmartCollection<ISourcePropertyTabContent> tabs = new Client.Mvvm.SmartCollection<ISourcePropertyTabContent>();
                tabs.Add(new DesignTimeSourcePropertyGroupViewModel { Title = "Source" });
                tabs.Add(new DesignTimeSourcePropertyGroupViewModel { Title = "Instance" });
                tabs.Add(new DesignTimeSourcePropertyGroupViewModel { Title = "Input" });
                tabs.Add(new DesignTimeSourceTagsViewModel());
                return tabs;
            }
        }

        /// <summary>
        /// Never set by this class, so it stays null unless a caller assigns it.
        /// </summary>
        public ISourcePropertyTabContent SelectedTab { get; set; }


        public void Initialise(IWall wall)
        {
        }

        /// <summary>
        /// Both set methods return completed tasks, so awaiting callers continue immediately.
        /// </summary>
        public Task SetSourceDefinitionAsync(ISourceDefinition sourceDefinition)
        {
            return Task.CompletedTask;
        }

        public Task SetSourceInstanceAsync(Guid displayRegionId, ISourceDefinition sourceDefinition)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Implements both the tags and the tab interface so it can sit in Tabs. Its get-only
        /// members are never assigned, so Title, the commands, the tag lists and SourceDefinition
        /// are null, and IsAddNewTagPopupOpen starts false.
        /// </summary>
        private class DesignTimeSourceTagsViewModel : ISourceTagsViewModel, ISourcePropertyTabContent
        {
            public string Title { get; }

            public RelayCommand CloseAddTagsPopupCommand { get; }

            public RelayCommand<ITag> RemoveTagFromSourceDefinitionCommand { get; }

            public IEnumerable<ITag> ExistingTags { get; }

            public IEnumerable<ITag> ExistingLocationTags { get; }

            public ITag SelectedExistingTag { get; set; }

            public string NewLocationTagName { get; set; }

            public string NewTagName { get; set; }

            public ITag SelectedExistingLocationTag { get; set; }

            public ISourceDefinition SourceDefinition { get; }

            public bool IsAddNewTagPopupOpen { get; set; }

            public void Initialise(IWall wall)
            {
            }

            public Task SetSourceDefinitionAsync(ISourceDefinition sourceDefinition)
            {
                return Task.CompletedTask;
            }
        }
    }
}

/*
 * Stands in for a property group view model whose only settable member is its title. The property
 * lists, the visibility flag and the media location property are never assigned, so they read as
 * null or false.
 */
using Client.Domain.Sources.Interfaces;
using Client.Shell.SourceProperties.ViewModels;
using Client.WallController;
using GalaSoft.MvvmLight.CommandWpf;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;
using System.Collections.ObjectModel;
using Client.Domain.Models;

namespace Client.Shell.SourceProperties.ViewModels.DesignTime
{
    public class DesignTimeSourcePropertyGroupViewModel : ISourcePropertyGroupViewModel
    {
        /// <summary>
        /// Never written, so InnerSourcePropertiesGroupBoxVisible always returns false.
        /// </summary>
        private bool innerSourcePropertiesGroupBoxVisible;
        private ISourcePropertyInfoViewModel lblMediaLocationSourceProperty;

        public string Title { get; set; }


        public ObservableCollection<ISourcePropertyInfoViewModel> SourceProperties { get; }

        public ObservableCollection<ISourcePropertyInfoViewModel> InnerSourceProperties { get; }

        public bool InnerSourcePropertiesGroupBoxVisible
        {
            get { return innerSourcePropertiesGroupBoxVisible; }
        }



        public ISourcePropertyInfoViewModel MediaLocationSourceProperty
        {
            get { return lblMediaLocationSourceProperty; }
        }


        /// <summary>
        /// Does nothing, so the title must be set directly, as the properties view model's Tabs
        /// getter does.
        /// </summary>
        public void Initialise(IWall wall, SourceGroupInfo sourceGroupInfo, ISourceDefinition sourceDefinition)
        {
        }

    }
}

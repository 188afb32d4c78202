using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using Client.Domain.Models;
using Client.WallController;

namespace Client.Controls.Templates
{
    /// <summary>
    /// Displays a list of templates on a wall which can be configured to display them on the wall.
    /// </summary>
    public interface ITemplateListViewModel
    {
        #region property changed event

        event PropertyChangedEventHandler PropertyChanged;

        #endregion
        ObservableCollection<ITemplateInfo> Templates { get; }

        /// <summary>
        /// Initialises the view model by using the wall controller to retrieve the templates for it.
        /// </summary>
        /// <param name="wall">The wall to be controlled.</param>
        /// <returns>An awaitable task.</returns>
        Task InitialiseAsync(IWall wall);

        /// <summary>
        /// Adds the given new template to the list.
        /// </summary>
        /// <param name="template">The new template.</param>
        void AddNewTemplate(ClientTemplate template);

        /// <summary>
        /// Removes the specified template from the list.
        /// </summary>
        /// <param name="template">The template.</param>
        void DeleteTemplate(ClientTemplate template);

        /// <summary>
        /// Creates the default template for the given size of wall.
        /// </summary>
        /// <param name="rows">The number of rows.</param>
        /// <param name="columns">The number of columns.</param>
        /// <param name="readOnly">Whether the template should be read-only.</param>
        /// <returns>A default template for the given size of wall.</returns>
        ClientTemplate CreateDefaultTemplate(int rows, int columns, bool readOnly = false);

        /// <summary>
        /// Refresh the template list
        /// </summary>
        /// <returns>An awaitable task.</returns>
        Task RefreshTemplateListAsync();
    }
}

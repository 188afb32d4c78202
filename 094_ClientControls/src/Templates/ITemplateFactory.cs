using System.Windows.Input;

namespace Client.Controls.Templates
{
    /// <summary>
    /// Creates a template editor view to display for the given dimensions.
    /// </summary>
    public interface ITemplateFactory
    {
        /// <summary>
        /// Creates the template editor view using the given parameters.
        /// </summary>
        /// <param name="rows">The number of rows on the wall.</param>
        /// <param name="columns">The number of columns on the wall.</param>
        /// <param name="readOnly">Whether the template editor control should be read-only.</param>
        /// <param name="areaSelectedEvent">
        /// A command which is invoked when the user selects an area of the template control.
        /// </param>
        /// <returns>The newly created template editor view.</returns>
        TemplateEditorControl Create(int rows, int columns, bool readOnly = false, ICommand areaSelectedEvent = null);
    }
}

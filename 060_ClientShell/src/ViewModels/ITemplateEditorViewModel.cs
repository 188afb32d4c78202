/*
 * Declares a template editor tab document with two ways to start it, editing an existing template
 * or creating a new one, and a TemplateEditorClosed event.
 */
using Client.Controls;
using Client.Domain.Models;
using Client.Shell.Models;
using Client.WallController;
using System;

namespace Client.Shell.ViewModels
{
    public interface ITemplateEditorViewModel : ITabDocument
    {
        event EventHandler<TemplateEditorClosedEventArgs> TemplateEditorClosed;

        IWall Wall { get; }

        void InitialiseForEdit(IWall wall, ClientTemplate template);

        /// <summary>
        /// Callers that leave out the sizes get 5 rows and 5 columns.
        /// </summary>
        void InitialiseForNewTemplate(IWall wall, int initialRows = 5, int initialColumns = 5);
    }
}
